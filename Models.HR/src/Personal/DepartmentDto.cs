/*
 * Holds one department record in three shapes. The full DTO links to its parent division and to
 * child section and employee lists, the grid shape keeps only the division link, and the list
 * shape keeps just the flat fields. All three repeat the same scalar fields by hand.
 */
using Models.HR.BasicData.Personal;

namespace Models.HR.Personal
{
    public class DepartmentDto
    {
        /// <summary>
        /// null! only silences the nullable warning, so a new instance still holds null here until
        /// a caller sets the code.
        /// </summary>
        public string DepartmentCode { get; set; } = null!;
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string? DivisionCode { get; set; }
        public bool? Closed { get; set; }
        public string? TempSort { get; set; }
        public int? ManagerCode { get; set; }

        // Navigation Properties
        public DivisionDto? DivisionCodeNavigation { get; set; }
        /// <summary>
        /// Both lists start empty, so callers can add items without a null check.
        /// </summary>
        public List<SectionDto> Sections { get; set; } = new List<SectionDto>();
        public List<EmployeeDto> Employees { get; set; } = new List<EmployeeDto>();
    }

    public class DepartmentGridDto
    {
        public string DepartmentCode { get; set; } = null!;
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string? DivisionCode { get; set; }
        public bool? Closed { get; set; }
        public string? TempSort { get; set; }
        public int? ManagerCode { get; set; }

        public DivisionDto? DivisionCodeNavigation { get; set; }
    }

    public class DepartmentListDto
    {
        public string DepartmentCode { get; set; } = null!;
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string? DivisionCode { get; set; }
        public bool? Closed { get; set; }
        public string? TempSort { get; set; }
        public int? ManagerCode { get; set; }
    }
}

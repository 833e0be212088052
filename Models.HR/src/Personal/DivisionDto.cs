
/*
 * Holds one division record in three shapes that share the same flat fields. The full DTO adds
 * lists of departments and employees, while the grid and list shapes carry no navigation and match
 * field for field. DivisionDto and DepartmentDto point at each other, so a graph with both sides
 * filled forms a reference cycle that any code walking every property will come back around.
 */
namespace Models.HR.Personal
{
    public class DivisionDto
    {
        /// <summary>
        /// null! suppresses the compiler's nullable warning only, so the code is null on a fresh
        /// instance until it is set.
        /// </summary>
        public string DivisionCode { get; set; } = null!;
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        /// <summary>
        /// Every field from here down is nullable, so an unset value reads as null rather than 0
        /// and callers must tell the two apart.
        /// </summary>
        public int? MandatoryLocation { get; set; }
        public int? ManagerCode { get; set; }
        public int? PersonalManagerCode { get; set; }
        public int? HRManagerCode { get; set; }
        public int? ChiefAccountantCode { get; set; }
        public int? FinancialControlerCode { get; set; }
        public int? GeneralManagerCode { get; set; }
        public int? GovernmentRelationsOfficer { get; set; }
        public int? DirectorOfHumanResourcesCode { get; set; }
        /// <summary>
        /// FatherCode is the only string-typed field after Closed, while the other codes around it
        /// are int?.
        /// </summary>
        public string? FatherCode { get; set; }
        public int? AccountantCode { get; set; }
        public int? PayrollCode { get; set; }
        public int? InformationTechnologyCode { get; set; }
        public int? AccountsPayable1Code { get; set; }
        public int? AccountsPayable2Code { get; set; }

        // Navigation Properties
        public List<DepartmentDto> Departments { get; set; } = new List<DepartmentDto>();
        public List<EmployeeDto> Employees { get; set; } = new List<EmployeeDto>();
    }

    /// <summary>
    /// Same fields in the same order as DivisionListDto, and neither carries the department or
    /// employee lists.
    /// </summary>
    public class DivisionGridDto
    {
        public string DivisionCode { get; set; } = null!;
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public int? MandatoryLocation { get; set; }
        public int? ManagerCode { get; set; }
        public int? PersonalManagerCode { get; set; }
        public int? HRManagerCode { get; set; }
        public int? ChiefAccountantCode { get; set; }
        public int? FinancialControlerCode { get; set; }
        public int? GeneralManagerCode { get; set; }
        public int? GovernmentRelationsOfficer { get; set; }
        public int? DirectorOfHumanResourcesCode { get; set; }
        public string? FatherCode { get; set; }
        public int? AccountantCode { get; set; }
        public int? PayrollCode { get; set; }
        public int? InformationTechnologyCode { get; set; }
        public int? AccountsPayable1Code { get; set; }
        public int? AccountsPayable2Code { get; set; }
    }

    public class DivisionListDto
    {
        public string DivisionCode { get; set; } = null!;
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public int? MandatoryLocation { get; set; }
        public int? ManagerCode { get; set; }
        public int? PersonalManagerCode { get; set; }
        public int? HRManagerCode { get; set; }
        public int? ChiefAccountantCode { get; set; }
        public int? FinancialControlerCode { get; set; }
        public int? GeneralManagerCode { get; set; }
        public int? GovernmentRelationsOfficer { get; set; }
        public int? DirectorOfHumanResourcesCode { get; set; }
        public string? FatherCode { get; set; }
        public int? AccountantCode { get; set; }
        public int? PayrollCode { get; set; }
        public int? InformationTechnologyCode { get; set; }
        public int? AccountsPayable1Code { get; set; }
        public int? AccountsPayable2Code { get; set; }
    }
}

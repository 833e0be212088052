/*
 * Shapes one promotion for editing: the employee, hiring date and position, the salary before and
 * after with the increase amount, and the before-and-after location, section, position, level and
 * grade, each a code with a matching name field. SalaryDetailOldSaveDto pairs each band's Amount
 * with its NewAmount. Serial and IsEditable are the only value-type members that can't be null, so
 * they read 0 and false when unset.
 */
using SharedKernel.Global.Dto;

namespace Models.HR.Personal
{
    /// <summary>
    /// Edit form of a promotion: the stored columns, the labels the service fills in the current
    /// language, and the salary lines as SalaryDetailOlds.
    /// </summary>
    public class PromotionSelectDto
    {
        public int? PromotionCode { get; set; }
        /// <summary>
        /// A double, unlike the int codes, and never null, so an unset serial reads 0.
        /// </summary>
        public double Serial { get; set; }
        public int? EmployeeCode { get; set; }
        public string? EmployeeName { get; set; }
        public DateTime? HiringDate { get; set; }
        public string? Position { get; set; }
        public string? PositionName { get; set; }
        public int? SystemType { get; set; }
        public byte? PromotionReasonCode { get; set; }
        public DateTime? PromotionDate { get; set; }
        public string? PromotionDateHijri { get; set; }
        public string? Comment { get; set; }
        public double? IncreasesAmount { get; set; }
        public double? OldSalary { get; set; }
        public double? NewSalary { get; set; }
        public byte? OldLocation { get; set; }
        public string? OldLocationName { get; set; }
        public string? OldSection { get; set; }
        public string? OldSectionName { get; set; }
        public string? OldPosition { get; set; }
        public string? OldPositionName { get; set; }
        public byte? OldLevel { get; set; }
        public string? OldLevelName { get; set; }
        public int? OldEmployeeGradeCode { get; set; }
        public string? OldEmployeeGradeName { get; set; }
        public byte? NewLocation { get; set; }
        public string? NewLocationName { get; set; }
        public string? NewSection { get; set; }
        public string? NewSectionName { get; set; }
        public string? NewPosition { get; set; }
        public string? NewPositionName { get; set; }
        public byte? NewLevel { get; set; }
        public string? NewLevelName { get; set; }
        public int? NewEmployeeGradeCode { get; set; }
        public string? NewEmployeeGradeName { get; set; }
        public bool? Closed { get; set; }
        /// <summary>
        /// Never null: it reads false until set, so a shape built without it reads as not editable.
        /// </summary>
        public bool IsEditable { get; set; }
        public CreateModifyDto Audit { get; set; }
        /// <summary>
        /// Not initialised, so it stays null until filled, and the list must be created before
        /// bands are added. Each entry's EmployeeCode and BandCode are nullable, so an entry can
        /// lack either.
        /// </summary>
        public List<SalaryDetailOldSaveDto> SalaryDetailOlds { get; set; }
    }

    /// <summary>
    /// One salary band of a promotion: the amount before and the amount after.
    /// </summary>
    public class SalaryDetailOldSaveDto
    {
        public int? EmployeeCode { get; set; }
        public int? BandCode { get; set; }
        public string? BandName { get; set; }
        public double? Amount { get; set; }
        public double? NewAmount { get; set; }
    }
}

/*
 * Lists contract kinds with a serial, names, period and probation lengths, hiring options, a
 * nullable Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Contract : IAudit
{
    /// <summary>
    /// The key is a byte, so contract codes fit in the range 0 to 255.
    /// </summary>
    [Key]
    public byte ContractCode { get; set; }

    public byte? Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public byte? Period { get; set; }

    public int? PeriodDurationByDays { get; set; }

    /// <summary>
    /// Probation holds a double, while ProbationDurationByDays beside it holds a whole number of
    /// days; the two are separate columns.
    /// </summary>
    public double? Probation { get; set; }

    public int? ProbationDurationByDays { get; set; }

    public bool FixedTerm { get; set; }

    /// <summary>
    /// Closed is nullable, so code that reads it meets null as a third state besides true and
    /// false.
    /// </summary>
    public bool? Closed { get; set; }

    public int? ContractGroupCode { get; set; }

    public int? MappingCode { get; set; }

    public bool ShowInAssignmentRequest { get; set; }

    public bool ManualExpireDate { get; set; }

    public int? CentralCode { get; set; }

    /// <summary>
    /// This flag is non-nullable, while DropDayoff and DropHolidays below are nullable; all three
    /// are stored apart.
    /// </summary>
    public bool DropDayoffAndHolidays { get; set; }

    public int? SalaryPayWayCode { get; set; }

    public bool? DropDayoff { get; set; }

    public bool? DropHolidays { get; set; }

    public string WDName { get; set; }

    public bool ShowHomeInstitutionInNewHire { get; set; }

    public bool ShowDeanNameInNewHire { get; set; }

    public bool ShowNumberOfMandateDayInNewHire { get; set; }

    public bool ShowFacultyInNewHire { get; set; }

    public virtual CreateModify Audit { get; set; }
}

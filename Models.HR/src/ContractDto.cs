/*
 * Carries one employment contract for editing. It holds the names, period and probation values
 * with day-count variants, and flags for closed, fixed-term and new-hire display. It also holds
 * the day-off and holiday settings, the linked group, mapping, central and salary-payment codes,
 * and audit data.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
   public class ContractDto
    {
       /// <summary>
       /// This code is a byte, so it ranges from 0 to 255; Serial below has the same range.
       /// </summary>
       public byte? ContractCode { get; set; }
       public string Name { get; set; }
       public string Arabic_Name { get; set; }
       public byte? Period { get; set; }
       public double? Probation { get; set; }
       public int? ProbationDurationByDays { get; set; }
       public bool FixedTerm { get; set; }
       public bool? Closed { get; set; }
       public int? ContractGroupCode { get; set; }
       public int? MappingCode { get; set; }
       public bool ShowInAssignmentRequest { get; set; }
       public byte? Serial { get; set; }
       public int? PeriodDurationByDays { get; set; }
       public bool ManualExpireDate { get; set; }
       public int? CentralCode { get; set; }
       /// <summary>
       /// This flag is non-nullable and sits alongside the separate DropDayoff and DropHolidays
       /// flags, which are nullable and may be left unset.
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
       public CreateModifyDto Audit { get; set; }

    }
}

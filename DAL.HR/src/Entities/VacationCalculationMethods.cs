/*
 * Configures one vacation calculation method, almost entirely as nullable flags and numbers. These
 * cover annual, day-off, holiday and fourth balance rules, posting balances to the next year,
 * ignoring or converting consumption, contract-period limits and removing balances after a month
 * closes. It links to the employees using it, an optional default TimeScheduleType, annual
 * discount rows and month-based balance detail rows, and it is audited.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.HR.Entities
{
  public class VacationCalculationMethods : IAudit
  {
    /// <summary>
    /// The key is a byte, so it holds values 0 to 255, giving at most 256 methods; both child
    /// entities store VacationCalcCode as a byte to match.
    /// </summary>
    public byte VacationCalcCode { get; set; }
    public string Serial { get; set; }
    public string Name { get; set; }
    public string Arabic_Name { get; set; }
    /// <summary>
    /// LessThanTen and MoreThanTenOr50 are nullable doubles with no check between them; the detail
    /// rows carry the same split in BalanceLessTenYears and BalanceMoreTenYearsOr50years.
    /// </summary>
    public double? LessThanTen { get; set; }
    public double? MoreThanTenOr50 { get; set; }
    public double? Dayoff { get; set; }
    public bool? TakeHoliday { get; set; }
    public bool? HolidayAccordToCalendar { get; set; }
    public bool? DayoffAccordToCalendar { get; set; }
    public bool? CalculateAccord { get; set; }
    public bool? BalnceVactionInScreenAnnualOnly { get; set; }
    public bool? CalculateDueAndConsumptionBetweenStartAndEndofContract { get; set; }
    /// <summary>
    /// StartContract and EndContract are separate nullable flags; nothing here stops both, or
    /// neither, from being true.
    /// </summary>
    public bool? StartContract { get; set; }
    public bool? EndContract { get; set; }
    public bool? IgnoreAnyConsumption { get; set; }
    public bool? RemoveAnyDayoffBalanceAfterCloseMonth { get; set; }
    public bool? RemoveAnyHolidayBalanceAfterCloseMonth { get; set; }
    public double? DistantAreaBalance { get; set; }
    public bool? PostAnnualConsumeToDayoff { get; set; }
    public double? DayoffMinimum { get; set; }
    public bool? PostingBalanceToNextYearAnnual { get; set; }
    public bool? PostingBalanceToNextYearDayoff { get; set; }
    public bool? PostingBalanceToNextYearHolidays { get; set; }
    public bool? HolidaysBalanceAlwaysZero { get; set; }
    public double? BalnceVactionInScreen { get; set; }
    /// <summary>
    /// The PostingTo targets are nullable ints kept apart from the PostingBalanceToNextYear flags,
    /// so a target can be set while its flag is false or null.
    /// </summary>
    public int? AnnualPostingTo { get; set; }
    public int? DayoffPostingTo { get; set; }
    public int? HolidaysPostingTo { get; set; }
    public double? RemoveAnyDayoffBalanceAfterCloseMonthDaysCount { get; set; }
    public double? DayoffFactorNonConsumption { get; set; }
    public double? HolidayFactorNonConsumption { get; set; }
    public bool? ConsumptionTheHolidaysCorrespondHolidayDate { get; set; }
    public bool? ConsumptionTheDayoffCorrespondDayoffDate { get; set; }
    public bool? DistributionByDays { get; set; }
    public bool? DropDayoffBalanceDueInCaseOfCameDuringAnotherVacation { get; set; }
    public bool? IgnoreAnyAnnualConsumption { get; set; }
    public bool? IgnoreAnyDayoffConsumption { get; set; }
    public bool? IgnoreAnyHolidaysConsumption { get; set; }
    public int? FourthPostingTo { get; set; }
    public bool? PostingBalanceToNextYearFourth { get; set; }
    public double? SickBalanceDue { get; set; }
    public bool? NoBalnceAtAll { get; set; }
    /// <summary>
    /// Every flag in this class is bool?, so each has three states (null, false, true) and code
    /// reading them must decide how null counts.
    /// </summary>
    public bool? Closed { get; set; }
    public byte? CalculateAccordCode { get; set; }
    public bool? RemoveAnyDayoffBalanceAfterCloseMonthAccordingToLevel { get; set; }
    public bool? ZeroDayoff { get; set; }
    public bool? ZeroHoliday { get; set; }
    public bool? SettlementOfDayOffBalancesAndHolidaysBeforeContract { get; set; }
    public bool? RemoveAnyHolidayBalanceAfterCloseMonthAccordingToLevel { get; set; }
    public bool? ShowMovementInScreenWithinTheYearOnly { get; set; }
    /// <summary>
    /// Nullable, so a method may have no default schedule, and TimeScheduleTypeNavigation then has
    /// nothing to point at.
    /// </summary>
    public int? DefaultTimeScheduleTypeCode { get; set; }
    public bool? NoEffectWithAnyLessenDueOfVacationsTypes { get; set; }
    public double? DayoffMinimumConsumesPerMonth { get; set; }
    public bool? DayoffExceptPreviousBalance { get; set; }
    public bool? ConvertAllDayOffConsumptionAsAnnual { get; set; }
    public bool? ConvertAllHolidayConsumptionAsAnnual { get; set; }
    public double? MinimumDaysToDroppingdayOffInVacationType { get; set; }
    public bool? DropSecondDayOfWeekendIfVacationConsumedSameWeek { get; set; }
    public bool? DoNotDeductingDayFromHolidayEventDoubleWages { get; set; }
    public int? CentralCode { get; set; }
    public bool? DayoffAccordToTimeScheduleType { get; set; }
    public bool? NotApplicableToVacationAccrual { get; set; }
    public bool? IsDeleteAnnualLessThan6Months { get; set; }
    /// <summary>
    /// Employees starts as an empty list; the discount and detail collections below are not
    /// initialised and stay null until loaded or assigned.
    /// </summary>
    public virtual ICollection<Employee> Employees { get; set; } = new List<Employee>();
    public virtual TimeScheduleType TimeScheduleTypeNavigation { get; set; }
    public virtual ICollection<VacationCalculationMethodsAnnualDiscount> VacationCalculationMethodsAnnualDiscountNavigation { get; set; }
    public virtual ICollection<VacationCalculationMethodsDetail> VacationCalculationMethodsDetailNavigation { get; set; }
    public virtual CreateModify Audit { get; set; }
  }
}

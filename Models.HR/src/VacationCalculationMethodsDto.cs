/*
 * Carries vacation calculation methods. The edit shape holds the stored settings, audit data, the
 * annual discount and detail rows, and the official holiday count that the service adds on
 * fetch. The grid shape keeps the code, serial, names and closed flag; the list shape keeps the
 * code and the labels built by the service.
 */
using System.Collections.Generic;
using SharedKernel.Global.Dto;

namespace Models.HR
{
    /// <summary>
    /// Nearly every setting is nullable, so a stored null stays distinct from false or 0.
    /// NumberOfOfficialHolidays is the only value type that can't be null, so it reads 0 when not
    /// filled.
    /// </summary>
    public class VacationCalculationMethodsDto
    {
        /// <summary>
        /// byte? here, while the grid, list, annual discount and detail shapes hold a plain byte,
        /// so a null code equals none of their rows' codes.
        /// </summary>
        public byte? VacationCalcCode { get; set; }
        /// <summary>
        /// A string, not a number, here and in the grid shape, so any ordering by it is textual:
        /// "10" sorts before "9".
        /// </summary>
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public double? LessThanTen { get; set; }
        public double? MoreThanTenOr50 { get; set; }
        public double? Dayoff { get; set; }
        public bool? TakeHoliday { get; set; }
        public bool? HolidayAccordToCalendar { get; set; }
        public bool? DayoffAccordToCalendar { get; set; }
        public bool? CalculateAccord { get; set; }
        public bool? BalnceVactionInScreenAnnualOnly { get; set; }
        public bool? CalculateDueAndConsumptionBetweenStartAndEndofContract { get; set; }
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
        /// Each of the four posting-target codes (Annual, Dayoff, Holidays, Fourth) has its own
        /// PostingBalanceToNextYear flag. The shape keeps them as separate nullable fields and ties
        /// no code to its flag.
        /// </summary>
        public int? AnnualPostingTo { get; set; }
        public int? DayoffPostingTo { get; set; }
        public int? HolidaysPostingTo { get; set; }
        /// <summary>
        /// Sits beside RemoveAnyDayoffBalanceAfterCloseMonth and its AccordingToLevel variant as
        /// separate nullable fields; nothing in this shape requires the count when the flag is set.
        /// </summary>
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
        public bool? Closed { get; set; }
        /// <summary>
        /// Held apart from the CalculateAccord flag; both are nullable and can be set
        /// independently.
        /// </summary>
        public byte? CalculateAccordCode { get; set; }
        public bool? RemoveAnyDayoffBalanceAfterCloseMonthAccordingToLevel { get; set; }
        public bool? ZeroDayoff { get; set; }
        public bool? ZeroHoliday { get; set; }
        public bool? SettlementOfDayOffBalancesAndHolidaysBeforeContract { get; set; }
        public bool? RemoveAnyHolidayBalanceAfterCloseMonthAccordingToLevel { get; set; }
        public bool? ShowMovementInScreenWithinTheYearOnly { get; set; }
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
        public int NumberOfOfficialHolidays { get; set; }
        public CreateModifyDto Audit { get; set; }
        /// <summary>
        /// Neither navigation list is initialised, so each is null until filled. Each row carries
        /// its own VacationCalcCode byte alongside the parent's nullable one.
        /// </summary>
        public List<VacationCalculationMethodsAnnualDiscountDto> VacationCalculationMethodsAnnualDiscountNavigation { get; set; }
        public List<VacationCalculationMethodsDetailDto> VacationCalculationMethodsDetailNavigation { get; set; }
    }

    /// <summary>
    /// Row type of VacationCalculationMethodsAnnualDiscountNavigation: its own int key, the
    /// method's byte code and a nullable AnnualDiscountCalculate figure.
    /// </summary>
    public class VacationCalculationMethodsAnnualDiscountDto
    {
        public int AnnualVacationDiscountCode { get; set; }
        public byte VacationCalcCode { get; set; }
        public double? AnnualDiscountCalculate { get; set; }
    }

    /// <summary>
    /// Row type of VacationCalculationMethodsDetailNavigation: its own int key, the method's byte
    /// code, a nullable month count and two nullable balances, so a row may carry months without
    /// balances.
    /// </summary>
    public class VacationCalculationMethodsDetailDto
    {
        public int VacationCalculationWaysDetailsCode { get; set; }
        public byte VacationCalcCode { get; set; }
        public int? BlanceMonths { get; set; }
        public double? BalanceLessTenYears { get; set; }
        public double? BalanceMoreTenYearsOr50years { get; set; }
    }

    /// <summary>
    /// Keeps Closed, which the list shape drops, so closed methods can be shown in the grid while
    /// the list shape carries no flag to filter them by.
    /// </summary>
    public class VacationCalculationMethodsGridDto
    {
        public byte VacationCalcCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }

    public class VacationCalculationMethodsListDto
    {
        public byte VacationCalcCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

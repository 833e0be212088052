/*
 * Stores one month-based balance row for a vacation calculation method: a month count and two
 * optional balance values split at ten years, tied back through the byte VacationCalcCode.
 */
namespace DAL.HR.Entities
{
  public class VacationCalculationMethodsDetail
  {
    public int VacationCalculationWaysDetailsCode { get; set; }
    public byte VacationCalcCode { get; set; }
    public int? BlanceMonths { get; set; }
    public double? BalanceLessTenYears { get; set; }
    public double? BalanceMoreTenYearsOr50years { get; set; }
    public virtual VacationCalculationMethods VacationCalculationMethodsNavigation { get; set; }
  }
}

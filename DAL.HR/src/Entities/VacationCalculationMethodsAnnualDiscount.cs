/*
 * Holds one annual discount value for a vacation calculation method, with its own int code, and
 * ties back to the method through the byte VacationCalcCode.
 */
namespace DAL.HR.Entities
{
  public class VacationCalculationMethodsAnnualDiscount
  {
    public int AnnualVacationDiscountCode { get; set; }
    public byte VacationCalcCode { get; set; }
    public double? AnnualDiscountCalculate { get; set; }
    public virtual VacationCalculationMethods VacationCalculationMethodsNavigation { get; set; }
  }
}

/*
 * Holds one salary item for an employee: a band and an amount, plus an optional currency, with
 * navigations to Employee, Basis and Currency matching the three code fields. Amount and
 * CurrencyAmount are nullable, so a missing value stays distinct from zero. The properties marked
 * [IgnoreUpdate] (accumulated amounts, the temporary change, the amount texts, the calculation
 * number, the serial and the cost centre) are set apart from the plain amount and currency fields.
 */
using SharedKernel.HR.Helper;

namespace DAL.HR.Entities;

public partial class SalaryDetail
{
    public int EmployeeCode { get; set; }

    public int BandCode { get; set; }

    public double? Amount { get; set; }

    /// <summary>
    /// Being a nullable byte, the currency code is absent or in 0–255.
    /// </summary>
    public byte? CurrencyCode { get; set; }

    public double? CurrencyAmount { get; set; }

    [IgnoreUpdate]
    public double? AmountAcc { get; set; }

    [IgnoreUpdate]
    public double? CurrencyAmountAcc { get; set; }

    [IgnoreUpdate]
    public double? TempChangeValue { get; set; }

    [IgnoreUpdate]
    public string ArabicAmount { get; set; }

    [IgnoreUpdate]
    public int? CalculateNumber { get; set; }

    [IgnoreUpdate]
    public string EnglishAmount { get; set; }

    [IgnoreUpdate]
    public int SerialAuto { get; set; }

    [IgnoreUpdate]
    public string SpecialCostCenter { get; set; }

    public virtual Employee EmployeeCodeNavigation { get; set; }

    public virtual Basis BandCodeNavigation { get; set; }

    public virtual Currency CurrencyCodeNavigation { get; set; }
}

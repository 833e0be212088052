/*
 * Holds one old salary component of an employee: an amount with its currency figures, each paired
 * with a new amount and with English and Arabic text forms, tied to a promotion, a band and an
 * employee.
 */
namespace DAL.HR.Entities;

/// <summary>
/// هذا الجدول خاص بعوامل الضم القديمة للموظفين
/// </summary>
public partial class SalaryDetailOld
{
    public int SerialAuto { get; set; }

    public int PromotionCode { get; set; }

    public int? EmployeeCode { get; set; }

    public int? BandCode { get; set; }

    public double? Amount { get; set; }

    public double? LinkSerial { get; set; }

    public double? NewAmount { get; set; }

    public byte? CurrencyCode { get; set; }

    public double? CurrencyAmount { get; set; }

    public double? NewCurrencyAmount { get; set; }

    public string? EnglishAmount { get; set; }

    public string? ArabicAmount { get; set; }

    public string? EnglishNewAmount { get; set; }

    public string? ArabicNewAmount { get; set; }

    /// <summary>
    /// Only this navigation is marked required, so any object initializer must set it, while the
    /// band and employee links stay nullable like their codes.
    /// </summary>
    public virtual required Promotion PromotionCodeNavigation { get; set; }

    public virtual Basis? BandCodeNavigation { get; set; }

    public virtual Employee? EmployeeCodeNavigation { get; set; }
}

/*
 * Gives the amounts a health insurance type charges for a relative, under and over age.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class HealthInsuranceFamily
{
    [Key]
    public int HealthInsuranceFamilyCode { get; set; }

    public int HealthInsuranceTypeCode { get; set; }

    public int? HealthInsuranceTypeFamily { get; set; }

    public double? RelativeAmount { get; set; }

    public double? RelativeAmountOverage { get; set; }

    public virtual HealthInsuranceTypes HealthInsuranceTypeNavigation { get; set; }
}

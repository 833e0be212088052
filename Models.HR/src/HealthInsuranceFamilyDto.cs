/*
 * One family-coverage row under a health insurance type: two optional relative amounts, a family
 * type, and the required owning HealthInsuranceTypeCode.
 */
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class HealthInsuranceFamilyDto
    {
        public int? HealthInsuranceFamilyCode { get; set; }
        public double? RelativeAmount { get; set; }
        public double? RelativeAmountOverage { get; set; }
        public int? HealthInsuranceTypeFamily { get; set; }
        public int HealthInsuranceTypeCode { get; set; }
    }
}

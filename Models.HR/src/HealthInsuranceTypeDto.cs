/*
 * Edit shape for a health insurance type. Its family-coverage rows travel in
 * HealthInsuranceFamilyNavigation, and each row points back to its type through
 * HealthInsuranceTypeCode.
 */
using System.Collections.Generic;
using SharedKernel.Global.Dto;



namespace Models.HR
{
    public class HealthInsuranceTypeDto
    {
        public int? HealthInsuranceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
        public List<HealthInsuranceFamilyDto> HealthInsuranceFamilyNavigation { get; set; }
    }
}

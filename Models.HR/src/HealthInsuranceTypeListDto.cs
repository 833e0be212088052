/*
 * Pick-list row for health insurance types: a required code and both names.
 */


namespace Models.HR
{
    public class HealthInsuranceTypeListDto
    {
        public int HealthInsuranceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

/*
 * Grid row for health insurance types: a required code, both names and a non-nullable closed flag.
 */


namespace Models.HR
{
    public class HealthInsuranceTypeGridDto
    {
        public int HealthInsuranceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Closed { get; set; }
    }
}

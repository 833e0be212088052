/*
 * Grid row for health ID types: a nullable code, both names and a plain closed flag.
 */

namespace Models.HR
{
    public class HealthIDTypeGridDto
    {
        public int? HealthIDTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Closed { get; set; }
    }
}

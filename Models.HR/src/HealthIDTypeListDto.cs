/*
 * List row for health ID types. Its code stays nullable even here.
 */

namespace Models.HR
{
   public class HealthIDTypeListDto
    {
        public int? HealthIDTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

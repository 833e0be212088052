/*
 * Grid row for insurers: a required code and central code, both names, the insurer number and an
 * optional closed flag.
 */

namespace Models.HR
{
    public  class InsurerGridDto
    {
        public int InsurerCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string InsurerNumber { get; set; }
        public bool? Closed { get; set; }
        public int CentralCode { get; set; }
    }
}

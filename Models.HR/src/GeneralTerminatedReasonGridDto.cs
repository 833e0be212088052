/*
 * Grid row for termination reasons: a required code, both names, the serial and the optional
 * closed flag.
 */
namespace Models.HR
{
    public class GeneralTerminatedReasonGridDto
    {
        public int GeneralTerminatedCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }
    }
}

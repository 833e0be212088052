/*
 * Pick-list row for termination reasons: a required code and both names.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class GeneralTerminatedReasonListDto
    {
        public int GeneralTerminatedCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

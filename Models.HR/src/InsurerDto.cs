/*
 * Edit shape for an insurer: a nullable code, both names, an insurer number string, an optional
 * closed flag, a required central code, and audit data.
 */
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class InsurerDto
    {
        public int? InsurerCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string InsurerNumber { get; set; }
        public bool? Closed { get; set; }
        public int CentralCode { get; set; }
         public CreateModifyDto Audit { get; set; }
    }
}

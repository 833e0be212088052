/*
 * Investigation related types. The edit shape holds both names, a closed flag and audit data; the
 * grid shape drops the audit data, and the list shape keeps the code and names.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class InvestigationRelatedTypeDto
    {
        public int? InvestigationRelatedCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class InvestigationRelatedTypeGridDto
    {
        public int InvestigationRelatedCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }

    public class InvestigationRelatedTypeListDto
    {
        public int InvestigationRelatedCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

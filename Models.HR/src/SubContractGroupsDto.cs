/*
 * Carries contract groups. The edit shape holds the names, a closed flag, the MDT stamp and audit
 * data; the grid shape keeps the code, names and closed flag, and the list shape the code and
 * names.
 */
using System;
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class SubContractGroupsDto
    {
        public int? SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class SubContractGroupsGridDto
    {
        public int SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }

    public class SubContractGroupsListDto
    {
        public int SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

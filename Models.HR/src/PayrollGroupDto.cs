/*
 * Carries payroll groups. The edit shape holds the names, a string serial, a closed flag and audit
 * data; the grid shape drops the audit data, and the list shape keeps the code and names.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class PayrollGroupDto
    {
        public int? PayrollGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class PayrollGroupGridDto
    {
        public int PayrollGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }
    }

    public class PayrollGroupListDto
    {
        public int PayrollGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

/*
 * Bonus types. The edit shape holds both names, a string serial, a closed flag and audit data; the
 * grid shape drops the audit data. The list shape, which GetById also returns, keeps the code,
 * names, serial and closed flag.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class BonusTypeDto
    {
        public int? BonusTypeCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class BonusTypeGridDto
    {
        public int BonusTypeCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }

    public class BonusTypeListDto
    {
        public int BonusTypeCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }
}

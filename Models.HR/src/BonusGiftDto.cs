/*
 * Bonus and gift tax entries. The edit shape holds the string serial, description, gift number,
 * amount, closed flag and audit data; the grid shape drops the audit data, and the list shape
 * keeps the code and description.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class BonusGiftDto
    {
        public int? BonusGiftCode { get; set; }
        public string Serial { get; set; }
        public string Description { get; set; }
        public int? GiftNumber { get; set; }
        public double? Amount { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class BonusGiftGridDto
    {
        public int BonusGiftCode { get; set; }
        public string Serial { get; set; }
        public string Description { get; set; }
        public int? GiftNumber { get; set; }
        public double? Amount { get; set; }
        public bool? Closed { get; set; }
    }

    public class BonusGiftListDto
    {
        public int BonusGiftCode { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Lists bonus and gift tax entries with a serial, a gift number, a description, an amount, a
 * nullable Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class BonusGift : IAudit
{
    [Key]
    public int BonusGiftCode { get; set; }

    public string Serial { get; set; }

    public int? GiftNumber { get; set; }

    public string Description { get; set; }

    public double? Amount { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

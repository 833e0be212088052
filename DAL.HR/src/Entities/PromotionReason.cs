/*
 * Lists promotion reasons with names, whether each counts as a promotion or a social increase, and
 * an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class PromotionReason : IAudit
{
    public byte PromotionReasonCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool IsPromotionReasons { get; set; }

    public bool? SocialIncrease { get; set; }

    public virtual CreateModify Audit { get; set; }
}

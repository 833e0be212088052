/*
 * Lists ledger accounts under a text code, with names, cost-centre settings, a nullable Closed
 * flag and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class Account : IAudit
{
    public string AccountCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public string AccountTypeText { get; set; }

    public string CostCenterLine { get; set; }

    public string FixedTcode3 { get; set; }

    public string FixedTcode4 { get; set; }

    public bool RemoveCostCenter { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

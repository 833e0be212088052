/*
 * Lists bank account types with a serial, names and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class BankAccountType : IAudit
{
    public int BankAccountTypeCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public virtual CreateModify Audit { get; set; }
}

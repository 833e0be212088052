/*
 * Lists currencies with a serial, names, a nullable Closed flag and an audit record, with the banks
 * and salary rows that use each.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Currency : IAudit
{
    [Key]
    public byte CurrencyCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<Bank> BankNavigation { get; set; } = new List<Bank>();

    public virtual ICollection<SalaryDetail> SalaryDetails { get; set; } = new List<SalaryDetail>();
}

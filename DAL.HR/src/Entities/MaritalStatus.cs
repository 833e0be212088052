/*
 * Lists marital statuses with a serial, names, a nullable Closed flag and an audit record, with the
 * status changes that leave or reach each status.
 */
using DAL.HR.Entities.Personal;
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.HR.Entities;

public partial class MaritalStatus : IAudit
{
    public byte MaritalCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<ChangeMaritalStatus> OldChangeMaritalStatusNavigation { get; set; } = new List<ChangeMaritalStatus>();

    public virtual ICollection<ChangeMaritalStatus> NewChangeMaritalStatusNavigation { get; set; } = new List<ChangeMaritalStatus>();
}

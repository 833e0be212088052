/*
 * Lists contract groups with names, a nullable Closed flag, an MDT date and an audit record.
 */
using SharedKernel.Global.Entities;
using System;

namespace DAL.HR.Entities;

public partial class SubContractGroups : IAudit
{
    public int SubContractGroupCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public DateTime MDT { get; set; }

    public virtual CreateModify Audit { get; set; }
}

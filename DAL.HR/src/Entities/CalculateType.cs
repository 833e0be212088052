/*
 * Lists calculation types with names, a nullable Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class CalculateType : IAudit
{
    public int CalculateTypeCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

/*
 * Lists fine specializations with an int code, a separate Serial string, names, a nullable Closed
 * flag and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class FineSpecialization : IAudit
{
    public int FineSpecializationCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

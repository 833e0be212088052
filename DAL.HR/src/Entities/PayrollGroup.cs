/*
 * Lists payroll groups with a serial, names, a nullable Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class PayrollGroup : IAudit
{
    public int PayrollGroupCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

/*
 * Lists grades with an int code, a separate Serial string, names and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class Grade : IAudit
{
    public int GradeCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public virtual CreateModify Audit { get; set; }
}

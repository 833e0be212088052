/*
 * Lists insurers with names, an insurer number, a central code, a nullable Closed flag and an audit
 * record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Insurer : IAudit
{
    [Key]
    public int InsurerCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public string InsurerNumber { get; set; }

    public int CentralCode { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

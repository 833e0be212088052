/*
 * Lists the types an investigation can relate to, with names, a nullable Closed flag and an audit
 * record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class InvestigationRelatedTypes : IAudit
{
    [Key]
    public int InvestigationRelatedCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

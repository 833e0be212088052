/*
 * Lists penalty categories with names and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class PenaltyCategories : IAudit
{
    [Key]
    public int PenaltyCategoryCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public virtual CreateModify Audit { get; set; }
}

/*
 * Lists named entries keyed by a string code, each with a nullable Closed flag, an audit record
 * and its own Basis rows.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities;

public partial class TaxTotal2023 : IAudit
{
    /// <summary>
    /// No DatabaseGenerated attribute, and EF Core does not generate string keys, so the code is
    /// assigned before saving.
    /// </summary>
    [Key]
    public string TaxTotal2023Code { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }
    /// <summary>
    /// Starts as an empty list, so it is never null on a new instance.
    /// </summary>
    public virtual System.Collections.Generic.ICollection<Basis> Basiss { get; set; } = new List<Basis>();

    public virtual CreateModify Audit { get; set; }
}

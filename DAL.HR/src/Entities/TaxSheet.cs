/*
 * Lists tax sheets with a serial, names and a template code, and carries an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities;

public partial class TaxSheet : IAudit
{
    /// <summary>
    /// Unlike the other code keys here, this one has no [Key] or identity attributes.
    /// </summary>
    public int TaxSheetCode { get; set; }
    
    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public int TaxSheetTemplateCode { get; set; }
    /// <summary>
    /// Non-nullable, so a sheet is always open or closed, never unset.
    /// </summary>
    public bool Closed { get; set; }
    public virtual CreateModify Audit { get; set; }
}

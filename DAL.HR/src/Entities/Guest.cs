/*
 * Lists guest (sponsor) entries with names, a category and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Guest : IAudit
{
    [Key]
    public byte GuestCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public string Categ { get; set; }

    public virtual CreateModify Audit { get; set; }
}

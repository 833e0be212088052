/*
 * Lists bonus types with a serial, names, a nullable Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class BonusType : IAudit
{
    [Key]
    public int BonusTypeCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

/*
 * Lists the penalties that can be given, by name and Arabic name, with an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class PenaltiesList : IAudit
{
    [Key]
    public short PenaltyCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public virtual CreateModify Audit { get; set; }
}

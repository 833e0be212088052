/*
 * Lists groups of bus directions by name and Arabic name, with an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class GroupBusDirection : IAudit
{
    [Key]
    public int GroupBusDirectionCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public virtual CreateModify Audit { get; set; }
}

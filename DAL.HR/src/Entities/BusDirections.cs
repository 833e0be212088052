/*
 * Lists bus directions with names, whether the bus runs from or to the site, and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class BusDirections : IAudit
{
    [Key]
    public int DirectionCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public byte? FormOrTo { get; set; }

    public virtual CreateModify Audit { get; set; }
}

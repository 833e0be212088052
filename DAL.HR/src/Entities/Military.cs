/*
 * Lists military service statuses with a serial, names, an audit record and the military records
 * in each status.
 */
using DAL.HR.Entities.Personal;
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Military : IAudit
{
    [Key]
    public byte MilitaryCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<MilitaryData> MilitaryData { get; set; } = new List<MilitaryData>();
}

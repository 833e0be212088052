/*
 * Lists central vacation types with a serial, names, a nullable Closed flag, an audit record and
 * the vacation types grouped under each.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class CentralVacationType : IAudit
{
    [Key]
    public int VacationCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<VacationType> VacationTypeNavigation { get; set; } = new List<VacationType>();
}

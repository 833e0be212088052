/*
 * Lists day rates with a serial, English, Arabic and Russian names, a nullable Closed flag, an
 * audit record and the vacation types paid at each rate.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class DayRate : IAudit
{
    [Key]
    public byte DayRateCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public string RussianName { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<VacationType> VacationTypeNavigation { get; set; } = new List<VacationType>();
}

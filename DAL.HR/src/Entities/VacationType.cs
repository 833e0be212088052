/*
 * Lists vacation types with a serial, names and an audit record, each under an optional central
 * vacation type and day rate.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class VacationType : IAudit
{
    [Key]
    public byte VacationCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public int? CentralVacationCode { get; set; }

    public byte? DayRateCode { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual CentralVacationType CentralVacationTypeNavigation { get; set; }

    public virtual DayRate DayRateNavigation { get; set; }
}

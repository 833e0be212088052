/*
 * Stores one leave movement for an employee. It holds a vacation type, a non-nullable FromDate, an
 * optional ToDate, day counts and return and closing flags, with each date mirrored as a Hijri
 * string. Unlike most entities here, it audits through IAuditNavigation and a
 * CreateModifyNavigation object rather than IAudit.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities
{
  public class LeaveTransaction : IAuditNavigation
  {
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int LeaveTransactionCode { get; set; }
    public double Serial { get; set; }
    public int? EmployeeCode { get; set; }
    public byte? VacationCode { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public string FromDateHijri { get; set; }
    public string ToDateHijri { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// DaysCount and ADaysCount are separate nullable doubles; nothing here derives either one from
    /// the other or from the two dates.
    /// </summary>
    public double? DaysCount { get; set; }
    public double? VacationRequestSerial { get; set; }
    public byte? MainType { get; set; }
    public bool Return { get; set; }
    public bool RequiredReturnNotification { get; set; }
    public bool FCClosed { get; set; }
    public int? VacationStatusCode { get; set; }
    public double? ADaysCount { get; set; }
    public double? PenaltySerial { get; set; }
    /// <summary>
    /// Initialised inline, so a new LeaveTransaction already has an audit object and its members
    /// can be set without a null check.
    /// </summary>
    public CreateModifyNavigation AuditNavigation { get; set; } = new CreateModifyNavigation();
    public virtual VacationType VacationTypeCodeNavigation { get; set; }
    public virtual Employee EmployeeCodeNavigation { get; set; }
  }
}

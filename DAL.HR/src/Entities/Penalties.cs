/*
 * Holds an employee penalty as an audited EF Core entity. It keeps the penalty type, date,
 * amounts, period and year, event description, place and time, expiry, and approval, closing and
 * link fields. Eleven of its properties carry the IgnoreUpdate marker from SharedKernel.HR.Helper,
 * which sets them apart from untagged ones such as Date, Amount and EventDescription.
 */
using SharedKernel.Global.Entities;
using SharedKernel.HR.Helper;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities
{
  public class Penalties : IAuditNavigation
  {
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int EmployeePenaltyCode { get; set; }
    public double Serial { get; set; }
    public int? EmployeeCode { get; set; }
    /// <summary>
    /// PenaltyCode is a nullable short that pairs with PenaltiesListCodeNavigation, so a penalty
    /// row may have no list entry.
    /// </summary>
    public short? PenaltyCode { get; set; }
    public byte? Once { get; set; }
    public DateTime? Date { get; set; }
    public double? Amount { get; set; }
    public byte? Period { get; set; }
    public short? PYear { get; set; }
    public string EventDescription { get; set; }
    [IgnoreUpdate]
    public bool Abate { get; set; }
    [IgnoreUpdate]
    public byte? MainType { get; set; }
    /// <summary>
    /// OriginalPYear and OriginalPeriod sit beside PYear and Period and, like them, are nullable,
    /// but only the Original pair is tagged IgnoreUpdate.
    /// </summary>
    [IgnoreUpdate]
    public int? OriginalPYear { get; set; }
    [IgnoreUpdate]
    public byte? OriginalPeriod { get; set; }
    [IgnoreUpdate]
    public int? LinkSerial { get; set; }
    [IgnoreUpdate]
    public bool Closed { get; set; }
    public double? AmountValue { get; set; }
    [IgnoreUpdate]
    public int? AccApproved { get; set; }
    public string DateHijri { get; set; }
    public DateTime? ExpirationDate { get; set; }
    public string ExpirationDateHijri { get; set; }
    public string EventPlace { get; set; }
    /// <summary>
    /// EventTime is free text rather than a TimeSpan, so the entity puts no format on it.
    /// </summary>
    public string EventTime { get; set; }
    [IgnoreUpdate]
    public double? PenaltiesSalary { get; set; }
    [IgnoreUpdate]
    public byte? Approved { get; set; }
    [IgnoreUpdate]
    public double? DetailsFrom { get; set; }
    [IgnoreUpdate]
    public double? DetailsTo { get; set; }
    /// <summary>
    /// Unlike LeaveTransaction.AuditNavigation, this is not initialised, so it is null on a new
    /// instance until assigned.
    /// </summary>
    public CreateModifyNavigation AuditNavigation { get; set; }
    public virtual PenaltiesList PenaltiesListCodeNavigation { get; set; }
    public virtual Employee EmployeeCodeNavigation { get; set; }
  }
}

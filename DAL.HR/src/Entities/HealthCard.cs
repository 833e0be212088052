/*
 * Keeps a health card for an employee as an audited EF Core entity. It holds the card number,
 * issue place, issue and expiry dates, training end date and invoice number and date, each date
 * also as a Hijri string, plus a Closed flag.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities
{
  public class HealthCard : IAudit
  {
    /// <summary>
    /// Database-generated identity key; since EmployeeCode is not the key, one employee can have
    /// several HealthCard rows.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int HealthCardCode { get; set; }
    public int EmployeeCode { get; set; }
    public string CardNumber { get; set; }
    public DateTime? IssueDate { get; set; }
    public DateTime? ExpireDate { get; set; }
    public string IssuePlace { get; set; }
    public string IssueDateHijri { get; set; }
    public string ExpireDateHijri { get; set; }
    public DateTime? EndTrainingDate { get; set; }
    public string EndTrainingDateHijri { get; set; }
    public string InvoiceNumber { get; set; }
    public DateTime? InvoiceDate { get; set; }
    public string InvoiceDateHijri { get; set; }
    /// <summary>
    /// Non-nullable, so a new instance starts with Closed false until it is set.
    /// </summary>
    public bool Closed { get; set; }
    public virtual CreateModify Audit { get; set; }
    public virtual Employee EmployeeCodeNavigation { get; set; }
  }
}

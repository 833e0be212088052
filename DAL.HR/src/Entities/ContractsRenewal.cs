/*
 * Records one contract renewal for an employee as an EF Core entity. It keeps the old contract's
 * code and dates beside the new contract's, and stores each date both as a DateTime and as a Hijri
 * string. It is audited through IAudit and has navigations to both Contract rows and to the
 * Employee.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities
{
  public class ContractsRenewal : IAudit
  {
    /// <summary>
    /// Identity key, so the database assigns the value on insert and a new instance keeps the
    /// default 0 until then.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int ContractsRenewalCode { get; set; }
    public int Serial { get; set; }
    public int EmployeeCode { get; set; }
    public byte ContractCodeOld { get; set; }
    public DateTime ContractDateOld { get; set; }
    public DateTime ContractExpireDateOld { get; set; }
    public byte ContractCodeNew { get; set; }
    public DateTime ContractDateNew { get; set; }
    public DateTime ContractExpireDateNew { get; set; }
    /// <summary>
    /// The Hijri dates are free text, and nothing in this class keeps them in step with the
    /// matching DateTime properties.
    /// </summary>
    public string ContractDateOldHijri { get; set; }
    public string ContractExpireDateOldHijri { get; set; }
    public string ContractDateNewHijri { get; set; }
    public string ContractExpireDateNewHijri { get; set; }
    /// <summary>
    /// Only RenewalDate and DocumentationDone may be null; the old and new contract dates are
    /// non-nullable and hold DateTime.MinValue if never set.
    /// </summary>
    public DateTime? RenewalDate { get; set; }
    public bool? DocumentationDone { get; set; }
    public virtual CreateModify Audit { get; set; }
    public virtual Contract ContractCodeOldNavigation { get; set; }
    public virtual Contract ContractCodeNewNavigation { get; set; }
    public virtual Employee EmployeeCodeNavigation { get; set; }
  }
}

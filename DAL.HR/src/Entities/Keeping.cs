/*
 * Records a keeping entry for an employee as an audited EF Core entity: a start date, optional
 * value and count, description and number, a required type, and whether and when it was retrieved.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities
{
  public class Keeping : IAudit
  {
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int KeepingCode { get; set; }
    /// <summary>
    /// Serial carries no key or generation attribute here; the identity key is KeepingCode.
    /// </summary>
    public int Serial { get; set; }
    public int EmployeeCode { get; set; }
    public DateTime FromDate { get; set; }
    public double? KeepingValue { get; set; }
    public string KeepingDeception { get; set; }
    /// <summary>
    /// Retrieve and RetrieveDate are independent nullable properties, so the class does not tie a
    /// date to Retrieve being true.
    /// </summary>
    public bool? Retrieve { get; set; }
    public DateTime? RetrieveDate { get; set; }
    /// <summary>
    /// Non-nullable, unlike most fields, so every row carries a KeepingType code for
    /// KeepingTypeCodeNavigation.
    /// </summary>
    public int KeepingTypeCode { get; set; }
    public double? KeepingCount { get; set; }
    public string KeepingDescriptionNumber { get; set; }
    public virtual CreateModify Audit { get; set; }
    public virtual KeepingType KeepingTypeCodeNavigation { get; set; }
    public virtual Employee EmployeeCodeNavigation { get; set; }
  }
}

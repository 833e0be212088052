/*
 * Stores an employee's health ID card as an audited EF Core entity: number, issue place, issue and
 * expiry dates with Hijri text, and an optional type through HealthIDTypeCode.
 */
using SharedKernel.Global.Entities;
using System;

namespace DAL.HR.Entities
{
  public class EmployeeHealthIDCard : IAudit
  {
    public int EmployeeCode { get; set; }
    public string CardNumber { get; set; }
    public string IssuePlace { get; set; }
    public DateTime? IssueDate { get; set; }
    public string IssueDateHijri { get; set; }
    public DateTime? ExpireDate { get; set; }
    public string ExpireDateHijri { get; set; }
    /// <summary>
    /// Nullable, so a card may carry no type and then has no HealthIDType to navigate to.
    /// </summary>
    public int? HealthIDTypeCode { get; set; }
    public virtual required CreateModify Audit { get; set; }
    public virtual required Employee EmployeeCodeNavigation { get; set; }
    public virtual HealthIDType HealthIDTypeCodeNavigation { get; set; }
  }
}

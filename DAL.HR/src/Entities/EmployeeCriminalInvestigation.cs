/*
 * Holds an employee's criminal-investigation card as an audited EF Core entity: number, issue
 * place, comment, incoming number, and issue, expiry and request dates, each date also as a Hijri
 * string.
 */
using SharedKernel.Global.Entities;
using System;

namespace DAL.HR.Entities
{
  public class EmployeeCriminalInvestigation : IAudit
  {
    public int EmployeeCode { get; set; }
    public string CardNumber { get; set; }
    public string IssuePlace { get; set; }
    public DateTime? IssueDate { get; set; }
    public string IssueDateHijri { get; set; }
    public DateTime? ExpireDate { get; set; }
    public string ExpireDateHijri { get; set; }
    public string Comment { get; set; }
    public DateTime? RequestDate { get; set; }
    public string RequestDateHijri { get; set; }
    public string IncomingNumber { get; set; }
    /// <summary>
    /// Both are marked required, so any object initializer that creates this type must set Audit
    /// and the Employee navigation.
    /// </summary>
    public virtual required CreateModify Audit { get; set; }
    public virtual required Employee EmployeeCodeNavigation { get; set; }
  }
}

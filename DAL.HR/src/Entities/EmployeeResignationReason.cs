/*
 * Links one employee to one resignation reason by its byte code, as an audited EF Core row with
 * its own identity key.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities
{
  public class EmployeeResignationReason : IAudit
  {
    /// <summary>
    /// The key is its own identity column, so nothing in this class stops the same employee and
    /// reason pair from being stored twice.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int EmployeeResignationReasonCode { get; set; }
    public int EmployeeCode { get; set; }
    public byte ResignationCode { get; set; }
    public virtual CreateModify Audit { get; set; }
    public virtual ResignationReason ResignationCodeNavigation { get; set; }
    public virtual Employee EmployeeCodeNavigation { get; set; }
  }
}

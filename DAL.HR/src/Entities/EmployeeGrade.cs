/*
 * Lists employee grades with names, a Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class EmployeeGrade : IAudit
{
    [Key]
    public int EmployeeGradeCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}

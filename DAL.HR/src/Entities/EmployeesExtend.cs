/*
 * Holds extended data of one employee, keyed by the employee's code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities;

public partial class EmployeesExtend
{
    [Key] [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int EmployeeCode { get; set; }
}

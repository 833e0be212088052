/*
 * Links a security user to one employee whose records the user may handle.
 */
namespace DAL.HR.Entities;

public partial class SecurityUserEmployee
{
    public int SecurityUserCode { get; set; }

    public int EmployeeCode { get; set; }
}

/*
 * Named by ILeaveTransactionAppService, which nothing implements yet, so it carries no members.
 */
namespace Models.HR
{
    public class EmployeeLeaveTransactionComprehensiveDto
    {
    }
}

/*
 * Leave transaction shapes named by ILeaveTransactionAppService, which nothing implements yet, so
 * they are declared without members.
 */
namespace Models.HR
{
    public class LeaveTransactionDto
    {
    }

    public class LeaveTransactionGridDto
    {
    }

    public class LeaveTransactionSaveDto
    {
    }

    public class SearchLeaveTransactionDto
    {
    }

    public class VacationSpecialBalanceDto
    {
    }
}

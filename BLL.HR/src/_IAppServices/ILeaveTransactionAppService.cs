/*
 * Declares the leave transaction contract: lookup, paged search, a save with an optional id and a
 * next serial returned as a double. Previous transactions and special vacation balances can be
 * filtered by employee, with year and vacation code both optional, and one call returns a
 * comprehensive per-employee summary.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;


namespace BLL.HR._IAppServices
{
	public interface ILeaveTransactionAppService : ILogData
	{
		LeaveTransactionDto GetById(int id);
		IList<LeaveTransactionDto> GetAll();
		PagingResult<LeaveTransactionGridDto> GetAllSearch(SearchLeaveTransactionDto search);
		int Save(LeaveTransactionSaveDto model, int? id);
		int Remove(int id);
		double GetNextSerial();
		List<LeaveTransactionGridDto> GetPreviousLeaveTransaction(int employeeCode,int? year,int? vacationCode);
		List<VacationSpecialBalanceDto> GetPreviousVacationSpecialBalance(int employeeCode,int? year,int? vacationCode);
        EmployeeLeaveTransactionComprehensiveDto GetEmployeeLeaveTransactionComprehensiveData(int employeeCode);
    }
}

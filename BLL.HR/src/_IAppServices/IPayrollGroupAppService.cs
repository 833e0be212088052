/*
 * Declares the payroll group service contract keyed by int ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IPayrollGroupAppService : ILogData
	{
		PayrollGroupDto GetById(int id);
		IList<PayrollGroupGridDto> GetAll();
		PagingResult<PayrollGroupGridDto> GetAllSearch(QuickSearchDto search);
		IList<PayrollGroupListDto> GetList();
		int Save(PayrollGroupDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

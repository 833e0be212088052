/*
 * Declares the installment type service contract keyed by int ids. It offers single lookup, grid
 * and list retrieval, quick-search paging, a save with an optional id, removal and a string next
 * serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IInstallmentTypeAppService : ILogData
	{
		InstallmentTypeDto GetById(int id);
		IList<InstallmentTypeGridDto> GetAll();
		PagingResult<InstallmentTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<InstallmentTypeListDto> GetList();
		int Save(InstallmentTypeDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

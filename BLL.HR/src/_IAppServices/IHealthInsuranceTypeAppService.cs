/*
 * Declares the health insurance type service contract keyed by int ids. It offers single lookup,
 * grid and list retrieval, quick-search paging, a save with an optional id, and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IHealthInsuranceTypeAppService : ILogData
	{
		HealthInsuranceTypeDto GetById(int id);
		IList<HealthInsuranceTypeGridDto> GetAll();
		PagingResult<HealthInsuranceTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<HealthInsuranceTypeListDto> GetList();
		int Save(HealthInsuranceTypeDto model, int? id);
		int Remove(int id);
	}
}

/*
 * Declares the health ID type service contract keyed by int ids. It offers single lookup, grid and
 * list retrieval, quick-search paging, a save with an optional id, and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IHealthIDTypeAppService : ILogData
	{
		HealthIDTypeDto GetById(int id);
		IList<HealthIDTypeGridDto> GetAll();
		PagingResult<HealthIDTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<HealthIDTypeListDto> GetList();
		int Save(HealthIDTypeDto model, int? id);
		int Remove(int id);
	}
}

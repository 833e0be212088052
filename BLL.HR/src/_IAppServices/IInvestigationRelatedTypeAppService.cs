/*
 * Declares the investigation related type service contract keyed by int ids. It offers single
 * lookup, grid and list retrieval, quick-search paging, a save with an optional id, and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IInvestigationRelatedTypeAppService : ILogData
	{
		InvestigationRelatedTypeDto GetById(int id);
		IList<InvestigationRelatedTypeGridDto> GetAll();
		PagingResult<InvestigationRelatedTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<InvestigationRelatedTypeListDto> GetList();
		int Save(InvestigationRelatedTypeDto model, int? id);
		int Remove(int id);
	}
}

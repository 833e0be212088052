/*
 * Declares the penalty categories service contract keyed by int ids. It offers lookup, grid and
 * list retrieval, quick-search paging, a save with an optional id, removal and a string next
 * serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IPenaltyCategoriesAppService : ILogData
	{
		PenaltyCategoriesListDto GetById(int id);
		IList<PenaltyCategoriesGridDto> GetAll();
		PagingResult<PenaltyCategoriesGridDto> GetAllSearch(QuickSearchDto search);
		IList<PenaltyCategoriesListDto> GetList();
		int Save(PenaltyCategoriesDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

/*
 * Declares the penalties list service contract keyed by short ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal, a string next serial, and a
 * listing that includes descriptions.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IPenaltiesListService : ILogData
	{
		PenaltiesListDto GetById(short id);
		IList<PenaltiesListGridDto> GetAll();
		PagingResult<PenaltiesListGridDto> GetAllSearch(QuickSearchDto search);
		IList<PenaltiesListListDto> GetList();
		int Save(PenaltiesListDto model, short? id);
		int Remove(short id);
		string GetNextSerial();
		List<PenaltiesListWithDescriptionDto> GetPenaltiesListWithDescription();
	}
}

/*
 * Declares the relative types service contract keyed by int ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IRelativeTypesAppService : ILogData
	{
		RelativeTypesListDto GetById(int id);
		IList<RelativeTypesGridDto> GetAll();
		PagingResult<RelativeTypesGridDto> GetAllSearch(QuickSearchDto search);
		IList<RelativeTypesListDto> GetList();
		int Save(RelativeTypesDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

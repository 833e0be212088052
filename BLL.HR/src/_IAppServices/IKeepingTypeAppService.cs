/*
 * Declares the keeping type service contract keyed by int ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IKeepingTypeAppService : ILogData
	{
		KeepingTypeDto GetById(int id);
		IList<KeepingTypeGridDto> GetAll();
		PagingResult<KeepingTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<KeepingTypeListDto> GetList();
		int Save(KeepingTypeDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

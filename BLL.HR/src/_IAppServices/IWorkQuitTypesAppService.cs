/*
 * Declares the work quit types service contract keyed by int ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IWorkQuitTypesAppService : ILogData
	{
		WorkQuitTypesListDto GetById(int id);
		IList<WorkQuitTypesGridDto> GetAll();
		PagingResult<WorkQuitTypesGridDto> GetAllSearch(QuickSearchDto search);
		IList<WorkQuitTypesListDto> GetList();
		int Save(WorkQuitTypesDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

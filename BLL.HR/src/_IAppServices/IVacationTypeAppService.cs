/*
 * Declares the vacation type service contract keyed by byte ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IVacationTypeAppService : ILogData
	{
		VacationTypeDto GetById(byte id);
		IList<VacationTypeGridDto> GetAll();
		PagingResult<VacationTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<VacationTypeListDto> GetList();
		int Save(VacationTypeDto model, byte? id);
		int Remove(byte id);
		string GetNextSerial();
	}
}

/*
 * Declares the vacation calculation methods service contract keyed by byte ids. It offers single
 * lookup, grid and list retrieval, quick-search paging, a save with an optional id, removal and a
 * string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IVacationCalculationMethodsAppService : ILogData
	{
		VacationCalculationMethodsDto GetById(byte id);
		IList<VacationCalculationMethodsGridDto> GetAll();
		PagingResult<VacationCalculationMethodsGridDto> GetAllSearch(QuickSearchDto search);
		IList<VacationCalculationMethodsListDto> GetList();
		int Save(VacationCalculationMethodsDto model, byte? id);
		int Remove(byte id);
		string GetNextSerial();
	}
}

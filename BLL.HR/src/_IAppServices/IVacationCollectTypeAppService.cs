/*
 * Declares the vacation collect type service contract keyed by byte ids. It offers single lookup,
 * grid and list retrieval, quick-search paging, a save with an optional id, removal and a string
 * next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IVacationCollectTypeAppService : ILogData
	{
		VacationCollectTypeDto GetById(byte id);
		IList<VacationCollectTypeGridDto> GetAll();
		PagingResult<VacationCollectTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<VacationCollectTypeListDto> GetList();
		int Save(VacationCollectTypeDto model, byte? id);
		int Remove(byte id);
		string GetNextSerial();
	}
}

/*
 * Declares the time schedule type service contract keyed by int ids. It offers lookup,
 * quick-search paging, list and grid retrieval, a save with an optional id, removal and a string
 * next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface ITimeScheduleTypeAppService : ILogData
	{
		TimeScheduleTypeDto GetById(int id);
		PagingResult<TimeScheduleTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<TimeScheduleTypeListDto> GetList();
		int Save(TimeScheduleTypeDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
		 IList<TimeScheduleTypeGridDto> GetAll();
    }
}

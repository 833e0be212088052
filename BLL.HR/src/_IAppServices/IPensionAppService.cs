/*
 * Declares the pension service contract keyed by int ids: lookup, listings, quick-search paging, a
 * save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IPensionAppService : ILogData
	{
		PensionDto GetById(int id);
		IList<PensionGridDto> GetAll();
		PagingResult<PensionGridDto> GetAllSearch(QuickSearchDto search);
		IList<PensionListDto> GetList();
		int Save(PensionDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

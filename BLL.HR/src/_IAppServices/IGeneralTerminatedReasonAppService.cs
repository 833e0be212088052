/*
 * Declares the general terminated reason service contract keyed by int ids. It provides single
 * lookup, grid and list retrieval, quick-search paging, a save with an optional id, removal and a
 * string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IGeneralTerminatedReasonAppService : ILogData
	{
		GeneralTerminatedReasonListDto GetById(int id);
		IList<GeneralTerminatedReasonGridDto> GetAll();
		PagingResult<GeneralTerminatedReasonGridDto> GetAllSearch(QuickSearchDto search);
		IList<GeneralTerminatedReasonListDto> GetList();
		int Save(GeneralTerminatedReasonDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

/*
 * Declares the guest service contract keyed by byte ids: lookup, grid and list retrieval,
 * quick-search paging, a save with an optional id, and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IGuestAppService : ILogData
	{
		GuestListDto GetById(byte id);
		IList<GuestGridDto> GetAll();
		PagingResult<GuestGridDto> GetAllSearch(QuickSearchDto search);
		IList<GuestListDto> GetList();
		int Save(GuestDto model, byte? id);
		int Remove(byte id);
	}
}

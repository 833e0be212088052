/*
 * Declares the promotion reason service contract keyed by byte ids. GetAll and GetList both return
 * list items, while paged quick search returns grid rows; it also offers a save with an optional
 * id and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IPromotionReasonAppService : ILogData
	{
		PromotionReasonDto GetById(byte id);
		IList<PromotionReasonListDto> GetAll();
		PagingResult<PromotionReasonGridDto> GetAllSearch(QuickSearchDto search);
		IList<PromotionReasonListDto> GetList();
		int Save(PromotionReasonDto model, byte? id);
		int Remove(byte id);
	}
}

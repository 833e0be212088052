/*
 * Declares promotion operations built on PromotionSelectDto: a new-promotion record fetched by
 * employee code, a fetch by promotion code, paged search and a save whose id defaults to zero. It
 * also covers removal that records the acting user and date, and a check for an existing open item
 * per employee and system type.
 */
using Models.HR;
using Models.HR.Personal;
using DALTATO.ExtensionMethods.Paging;
using DAL.HR.Model;


namespace BLL.HR._IAppServices
{
	public interface IPromotionAppService : ILogData
	{
		PromotionSelectDto GetPromotionForNew(int employeeCode);
		PromotionSelectDto GetPromotion(int promotionCode);
		PagingResult<PromotionSelectDto> SearchPromotions(SearchPromotionModel search);
		int Save(PromotionSelectDto model, int id = 0);
		int Remove(int id, int actionBy, DateTime actionDate);
		bool CheckExistingOpenItem(int employeeCode, int systemType);
	}
}

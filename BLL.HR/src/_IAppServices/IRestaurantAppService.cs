/*
 * Declares the restaurant service contract keyed by int ids. GetAll returns full RestaurantDto
 * items, while quick-search paging and GetList return list items.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IRestaurantAppService : ILogData
	{
		RestaurantDto GetById(int id);
		IList<RestaurantDto> GetAll();
		PagingResult<RestaurantListDto> GetAllSearch(QuickSearchDto search);
		IList<RestaurantListDto> GetList();
		int Save(RestaurantDto model, int? id);
		int Remove(int id);
	}
}

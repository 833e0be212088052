/*
 * Declares the health card contract: lookup, full listing, paged search through
 * HealthCardSearchDto, a save from a dedicated save DTO with an optional id, and removal.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices
{
	public interface IHealthCardAppService : ILogData
	{
		HealthCardDto GetById(int id);
		IList<HealthCardGridDto> GetAll();
		PagingResult<HealthCardGridDto> GetAllSearch(HealthCardSearchDto search);
		int Save(HealthCardSaveDto model, int? id);
		int Remove(int id);
	}
}

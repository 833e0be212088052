/*
 * Declares the fine specialization service contract keyed by int ids. It offers lookup, full and
 * quick-search paged listings, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IFineSpecializationAppService : ILogData
	{
		FineSpecializationListDto GetById(int id);
		IList<FineSpecializationGridDto> GetAll();
		PagingResult<FineSpecializationGridDto> GetAllSearch(QuickSearchDto search);
		IList<FineSpecializationListDto> GetList();
		int Save(FineSpecializationDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

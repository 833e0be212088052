/*
 * Declares the specialization service contract keyed by int ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface ISpecializationAppService : ILogData
	{
		SpecializationListDto GetById(int id);
		IList<SpecializationGridDto> GetAll();
		PagingResult<SpecializationGridDto> GetAllSearch(QuickSearchDto search);
		IList<SpecializationListDto> GetList();
		int Save(SpecializationDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

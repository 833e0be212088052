/*
 * Declares the university service contract keyed by int ids: lookup, listings, quick-search
 * paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IUniversityAppService : ILogData
	{
		UniversityListDto GetById(int id);
		IList<UniversityGridDto> GetAll();
		PagingResult<UniversityGridDto> GetAllSearch(QuickSearchDto search);
		IList<UniversityListDto> GetList();
		int Save(UniversityDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

/*
 * Declares the faculty service contract keyed by short ids: single fetch, full and quick-search
 * paged listings, a save with an optional id, and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IFacultyAppService : ILogData
	{
		FacultyListDto GetById(short id);
		IList<FacultyGridDto> GetAll();
		PagingResult<FacultyGridDto> GetAllSearch(QuickSearchDto search);
		IList<FacultyListDto> GetList();
		int Save(FacultyDto model, short? id);
		int Remove(short id);
	}
}

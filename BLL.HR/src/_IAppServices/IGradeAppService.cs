/*
 * Declares the grade service contract keyed by int ids: lookup, listings, quick-search paging, a
 * save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IGradeAppService : ILogData
	{
		GradeListDto GetById(int id);
		IList<GradeGridDto> GetAll();
		PagingResult<GradeGridDto> GetAllSearch(QuickSearchDto search);
		IList<GradeListDto> GetList();
		int Save(GradeDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

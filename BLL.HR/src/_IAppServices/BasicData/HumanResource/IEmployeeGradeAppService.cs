/*
 * Declares the employee grade service contract keyed by int ids: single lookup, full and
 * quick-search paged listings, a save taking an optional id, and removal, plus the LogData
 * property inherited from ILogData.
 */
using Models.HR.BasicData.HumanResource;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices.BasicData.HumanResource
{
    public interface IEmployeeGradeAppService: ILogData
	{
		EmployeeGradeListDto GetById(int id);
		IList<EmployeeGradeGridDto> GetAll();
		PagingResult<EmployeeGradeGridDto> GetAllSearch(QuickSearchDto search);
		IList<EmployeeGradeListDto> GetList();
		int Save(EmployeeGradeDto model, int? id);
		int Remove(int id);
	}
}

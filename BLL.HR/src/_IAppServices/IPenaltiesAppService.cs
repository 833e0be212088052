/*
 * Declares the penalties contract. Paged search goes through SearchPenaltiesModel, Save uses a
 * dedicated save DTO with an optional id, and the next serial comes back as a double. Further
 * calls return per-employee penalty lists, the penalty level for an employee and penalty code, and
 * a comprehensive per-employee summary.
 */
using DAL.HR.Model;
using Models.HR;
using DALTATO.ExtensionMethods.Paging;


namespace BLL.HR._IAppServices
{
	public interface IPenaltiesAppService : ILogData
	{
		PenaltiesDto GetById(int id);
		IList<PenaltiesDto> GetAll();
		PagingResult<PenaltiesGridDto> GetAllSearch(SearchPenaltiesModel search);
		int Save(PenaltiesSaveDto model, int? id);
		int Remove(int id);
		double GetNextSerial();
		List<PenaltiesGridDto> GetPenaltiesByEmployeeCode(int employeeCode);
		PenaltyLevelResultDto GetEmployeePenaltyLevel(int employeeCode, int penaltyCode);
		EmployeePenaltyComprehensiveDto GetEmployeePenaltyComprehensiveData(int employeeCode);
	}
}

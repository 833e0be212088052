/*
 * Declares the keeping service contract. Save's id defaults to null so callers may omit it,
 * GetNextSerial returns an int, and records can also be listed per employee code.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;


namespace BLL.HR._IAppServices
{
	public interface IKeepingAppService : ILogData
	{
		KeepingDto GetById(int id);
		IList<KeepingGridDto> GetAll();
		PagingResult<KeepingGridDto> GetAllSearch(KeepingSearchDto search);
		int Save(KeepingSaveDto model, int? id = null);
		int Remove(int id);
		int GetNextSerial();
        List<KeepingGridDto> GetKeepingByEmployeeCode(int employeeCode);
    }
}

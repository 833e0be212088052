/*
 * Declares the marital status change contract, which inherits every IHRCommonAppService lookup
 * along with ILogData. Save takes only a DTO, GetAll pages with its own search DTO, and an
 * employee's current status comes back as a nullable byte.
 */
using Models.HR.Personal;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices.Personal
{
    public interface IChangeMaritalStatusAppService : IHRCommonAppService, ILogData
    {
        int Save(ChangeMaritalStatusSaveDto dto);
        PagingResult<ChangeMaritalStatusGridDto> GetAll(ChangeMaritalStatusSearchDto search);
        ChangeMaritalStatusDto GetById(int id);
        int GetNextSerial();
        byte? GetEmployeeMaritalStatus(int employeeCode);
    }
}

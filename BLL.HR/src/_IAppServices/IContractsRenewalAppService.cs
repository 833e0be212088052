/*
 * Declares the contract renewal operations: Save's id defaults to null, SaveDocumentationDone
 * takes several renewal codes together with the acting user and date, and renewals can be listed
 * per employee.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IContractsRenewalAppService : ILogData
{
    ContractsRenewalSaveDto GetById(int id);

    IList<ContractsRenewalGridDto> GetAll();

    PagingResult<ContractsRenewalGridDto> GetAllSearch(ContractsRenewalSearchDto search);

    int Save(ContractsRenewalSaveDto model, int? id = null);

    int Remove(int id);

    int SaveDocumentationDone(List<int> contractsRenewalCodes, int ActionBy, DateTime ActionDate);

    List<ContractsRenewalGridDto> GetContractsRenewalByEmployeeCode(int employeeCode);
}

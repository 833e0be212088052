/*
 * Declares the int-keyed contract for employee criminal investigations, paged through a dedicated
 * search DTO and saved through a separate save DTO with a nullable id.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IEmployeeCriminalInvestigationAppService : ILogData
{
    EmployeeCriminalInvestigationDto GetById(int id);

    IList<EmployeeCriminalInvestigationGridDto> GetAll();

    PagingResult<EmployeeCriminalInvestigationGridDto> GetAllSearch(EmployeeCriminalInvestigationSearchDto search);

    int Save(EmployeeCriminalInvestigationSaveDto model, int? id);

    int Remove(int id);
}

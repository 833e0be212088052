/*
 * Declares the int-keyed contract for employee health ID cards, paged through a dedicated search
 * DTO and saved through a separate save DTO with a nullable id.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IEmployeeHealthIDCardAppService : ILogData
{
    EmployeeHealthIDCardDto GetById(int id);

    IList<EmployeeHealthIDCardGridDto> GetAll();

    PagingResult<EmployeeHealthIDCardGridDto> GetAllSearch(EmployeeHealthIDCardSearchDto search);

    int Save(EmployeeHealthIDCardSaveDto model, int? id);

    int Remove(int id);
}

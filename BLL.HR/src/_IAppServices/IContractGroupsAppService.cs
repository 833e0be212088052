/*
 * Declares the int-keyed contract for contract groups, typed throughout with the SubContractGroups
 * DTOs, with quick-search paging and a Save taking a nullable id.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IContractGroupsAppService : ILogData
{
    SubContractGroupsDto GetById(int id);

    IList<SubContractGroupsGridDto> GetAll();

    PagingResult<SubContractGroupsGridDto> GetAllSearch(QuickSearchDto search);

    IList<SubContractGroupsListDto> GetList();

    int Save(SubContractGroupsDto model, int? id);

    int Remove(int id);
}

/*
 * Declares the int-keyed contract for bus directions, with lookups returning the list DTO,
 * quick-search paging and a Save taking a nullable id; inherits ILogData.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IBusDirectionsAppService : ILogData
{
    BusDirectionsListDto GetById(int id);

    IList<BusDirectionsGridDto> GetAll();

    PagingResult<BusDirectionsGridDto> GetAllSearch(QuickSearchDto search);

    IList<BusDirectionsListDto> GetList();

    int Save(BusDirectionsDto model, int? id);

    int Remove(int id);
}

/*
 * Declares the int-keyed contract for cities, with quick-search paging, a nullable-id Save and a
 * string next serial, plus a list of group bus directions; inherits ILogData.
 */
using Models.HR;
using Models.HR.BasicData;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface ICitiesAppService : ILogData
{
    CitiesDto GetById(int id);

    IList<CitiesGridDto> GetAll();

    PagingResult<CitiesGridDto> GetAllSearch(QuickSearchDto search);

    IList<CitiesListDto> GetList();

    int Save(CitiesDto model, int? id);

    int Remove(int id);

    IList<GroupBusDirectionListDto> GetGroupBusDirectionAll();
    string GetNextSerial();
}

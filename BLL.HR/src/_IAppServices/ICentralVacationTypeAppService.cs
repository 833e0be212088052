/*
 * Declares the int-keyed contract for central vacation types, with quick-search paging, a
 * nullable-id Save and a string next serial; inherits ILogData.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface ICentralVacationTypeAppService : ILogData
{
    CentralVacationTypeDto GetById(int id);

    IList<CentralVacationTypeGridDto> GetAll();

    PagingResult<CentralVacationTypeGridDto> GetAllSearch(QuickSearchDto search);

    IList<CentralVacationTypeListDto> GetList();

    int Save(CentralVacationTypeDto model, int? id);

    int Remove(int id);

    string GetNextSerial();
}

/*
 * Declares the byte-keyed contract for day rates, with quick-search paging, a nullable-id Save, a
 * string next serial and a separate day-rate label list.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IDayRateAppService : ILogData
{
    DayRateDto GetById(byte id);

    IList<DayRateGridDto> GetAll();

    PagingResult<DayRateGridDto> GetAllSearch(QuickSearchDto search);

    IList<DayRateListDto> GetList();

    int Save(DayRateDto model, byte? id);

    int Remove(byte id);

    string GetNextSerial();

    IList<DayRateListDto> GetDayRateLabelList();
}

/*
 * Declares the byte-keyed contract for currencies, with quick-search paging, a nullable-id Save
 * and a string next serial; inherits ILogData.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface ICurrencyAppService : ILogData
{
    CurrencyDto GetById(byte id);

    IList<CurrencyGridDto> GetAll();

    PagingResult<CurrencyGridDto> GetAllSearch(QuickSearchDto search);

    IList<CurrencyListDto> GetList();

    int Save(CurrencyDto model, byte? id);

    int Remove(byte id);

    string GetNextSerial();
}

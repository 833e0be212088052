/*
 * Declares the int-keyed contract for bonus gifts, with quick-search paging, a Save taking a
 * nullable id and a string next serial; inherits ILogData.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IBonusGiftAppService : ILogData
{
    BonusGiftDto GetById(int id);

    IList<BonusGiftGridDto> GetAll();

    PagingResult<BonusGiftGridDto> GetAllSearch(QuickSearchDto search);

    IList<BonusGiftListDto> GetList();

    int Save(BonusGiftDto model, int? id);

    int Remove(int id);

    string GetNextSerial();
}

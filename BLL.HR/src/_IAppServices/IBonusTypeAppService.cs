/*
 * Declares the int-keyed contract for bonus types: GetById returns the list DTO rather than a full
 * one, and searches use QuickSearchDto.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IBonusTypeAppService : ILogData
{
    BonusTypeListDto GetById(int id);

    IList<BonusTypeGridDto> GetAll();

    PagingResult<BonusTypeGridDto> GetAllSearch(QuickSearchDto search);

    IList<BonusTypeListDto> GetList();

    int Save(BonusTypeDto model, int? id);

    int Remove(int id);

    string GetNextSerial();
}

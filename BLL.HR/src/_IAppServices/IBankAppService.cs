/*
 * Declares the byte-keyed contract for banks, with quick-search paging, a nullable-id Save, a
 * string next serial and a list of bank file designs; inherits ILogData.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IBankAppService : ILogData
{
    BankDto GetById(byte id);

    IList<BankGridDto> GetAll();

    PagingResult<BankGridDto> GetAllSearch(QuickSearchDto search);

    IList<BankListDto> GetList();

    int Save(BankDto model, byte? id);

    int Remove(byte id);

    string GetNextSerial();

    IList<BankFileDesignDto> GetBankFileDesign();
}

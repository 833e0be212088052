/*
 * Declares the int-keyed contract for bank account types: GetById returns the list DTO, searches
 * take a QuickSearchDto, Save takes a nullable id, and serials are strings.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IBankAccountTypeAppService : ILogData
{
    BankAccountTypeListDto GetById(int id);

    IList<BankAccountTypeGridDto> GetAll();

    PagingResult<BankAccountTypeGridDto> GetAllSearch(QuickSearchDto search);

    IList<BankAccountTypeListDto> GetList();

    int Save(BankAccountTypeDto model, int? id);

    int Remove(int id);

    string GetNextSerial();
}

/*
 * Declares the byte-keyed contract for contracts, where even the next serial is a byte; searches
 * use QuickSearchDto and Save takes a nullable id.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IContractAppService : ILogData
{
    ContractDto GetById(byte id);

    IList<ContractGridDto> GetAll();

    PagingResult<ContractGridDto> GetAllSearch(QuickSearchDto search);

    IList<ContractListDto> GetList();

    int Save(ContractDto model, byte? id);

    int Remove(byte id);

    byte GetNextSerial();
}

/*
 * Declares the int-keyed contract for bases: search takes BasisSearchDto, Save takes a separate
 * save DTO, the next serial is an int, and a second pick list serves employee profiles.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IBasisAppService : ILogData
{
    BasisDto GetById(int id);

    IList<BasisGridDto> GetAll();

    PagingResult<BasisGridDto> GetAllSearch(BasisSearchDto search);

    int Save(BasisSaveDto model, int? id);

    int Remove(int id);
    int GetNextSerial();

    IList<BasisListDto> GetList();

    IList<BasisListDto> GetListEmployeeProfile();
}

/*
 * Declares paged search, lookup by id, save and delete for WorkCube records, and inherits
 * ILogData.
 */
using BLL.HR._IAppServices;
using Models.HR.Personal;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices.Personal
{
    public interface ILaporOfficeReceiptAppService : ILogData
    {
        PagingResult<WorkCubeGridDto> GetAll(WorkCubeSearchDto search);
        WorkCubeDto GetById(int id);
        void Save(WorkCubeSaveDto dto);
        void Delete(int id);
    }
}

/*
 * Declares paged search, lookup by id, save and delete for military data records; save and delete
 * return an int.
 */
using BLL.HR._IAppServices;
using Models.HR.Personal;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices.Personal
{
    public interface IMilitaryDataAppService : ILogData
    {
        PagingResult<MilitaryDataGridDto> GetAll(MilitaryDataSearchDto search);
        MilitaryDataDto GetById(int id);
        int Save(MilitaryDataSaveDto dto);
        int Delete(int id);
    }
}

/*
 * Declares the military service contract keyed by byte ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
    public interface IMilitaryAppService : ILogData
    {
        MilitaryListDto GetById(byte id);
        IList<MilitaryGridDto> GetAll();
        PagingResult<MilitaryGridDto> GetAllSearch(QuickSearchDto search);
        IList<MilitaryListDto> GetList();
        int Save(MilitaryDto model, byte? id);
        int Remove(byte id);
        string GetNextSerial();
    }
}

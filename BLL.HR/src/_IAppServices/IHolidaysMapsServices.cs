/*
 * Declares the holidays map service contract. It is keyed by long ids and pages results through
 * HRSearchDto, alongside lookup, listings, a save with an optional id, and removal.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;


namespace BLL.HR._IAppServices
{
    public interface IHolidaysMapsServices : ILogData
    {
        HolidaysMapListDto GetById(long id);
        IList<HolidaysMapGridDto> GetAll();
        PagingResult<HolidaysMapGridDto> GetAllSearch(HRSearchDto search);
        IList<HolidaysMapListDto> GetList();
        int Save(HolidaysMapDto model, long? id);
        int Remove(long id);
    }
}

/*
 * Declares the nationality service contract keyed by byte ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;


namespace BLL.HR._IAppServices
{
	public interface INationalityAppService : ILogData
	{
		NationalityListDto GetById(byte id);
		IList<NationalityGridDto> GetAll();
		PagingResult<NationalityGridDto> GetAllSearch(QuickSearchDto search);
		IList<NationalityListDto> GetList();
		int Save(NationalityDto model, byte? id);
		int Remove(byte id);
		string GetNextSerial();
	}
}

/*
 * Declares the marital status service contract keyed by byte ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IMaritalStatusAppService : ILogData
	{
		MaritalStatusDto GetById(byte id);
		IList<MaritalStatusGridDto> GetAll();
		PagingResult<MaritalStatusGridDto> GetAllSearch(QuickSearchDto search);
		IList<MaritalStatusListDto> GetList();
		int Save(MaritalStatusDto model, byte? id);
		int Remove(byte id);
		string GetNextSerial();
	}
}

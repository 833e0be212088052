/*
 * Declares the language service contract keyed by int ids: lookup, listings, quick-search paging,
 * a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface ILanguageAppService : ILogData
	{
		LanguageListDto GetById(int id);
		IList<LanguageGridDto> GetAll();
		PagingResult<LanguageGridDto> GetAllSearch(QuickSearchDto search);
		IList<LanguageListDto> GetList();
		int Save(LanguageDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

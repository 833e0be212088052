/*
 * Declares the tax sheet service contract keyed by int ids. Besides lookup, listings, paging,
 * save, removal and a string next serial, it lists templates as lookups and returns tax sheets
 * filtered by template code.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface ITaxSheetAppService : ILogData
	{
		TaxSheetDto GetById(int id);
		IList<TaxSheetGridDto> GetAll();
		PagingResult<TaxSheetGridDto> GetAllSearch(QuickSearchDto search);
		IList<TaxSheetListDto> GetList();
		int Save(TaxSheetDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
		List<LookupDto> GetTaxSheetTemplate();
		IList<TaxSheetListDto> GetTaxSheetTemplateByTemplate(int taxSheetTemplateCode);
	}
}

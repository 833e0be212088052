/*
 * Declares the medical type service contract keyed by int ids. GetAll returns full MedicalTypeDto
 * items, while paged search returns grid rows and GetList returns list items.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IMedicalTypeAppService : ILogData
	{
		MedicalTypeDto GetById(int id);
		IList<MedicalTypeDto> GetAll();
		PagingResult<MedicalTypeGridDto> GetAllSearch(QuickSearchDto search);
		IList<MedicalTypeListDto> GetList();
		int Save(MedicalTypeDto model, int? id);
		int Remove(int id);
	}
}

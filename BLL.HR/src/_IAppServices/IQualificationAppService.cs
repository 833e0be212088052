/*
 * Declares the qualification service contract keyed by int ids. It offers lookup, grid and list
 * retrieval, quick-search paging, a save with an optional id, removal and a string next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IQualificationAppService : ILogData
	{
		QualificationDto GetById(int id);
		IList<QualificationGridDto> GetAll();
		PagingResult<QualificationGridDto> GetAllSearch(QuickSearchDto search);
		IList<QualificationListDto> GetList();
		int Save(QualificationDto model, int? id);
		int Remove(int id);
		string GetNextSerial();
	}
}

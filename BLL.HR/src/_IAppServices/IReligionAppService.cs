/*
 * Declares the religion service contract keyed by byte ids. GetList returns full ReligionDto
 * items, while GetAll and quick-search paging return grid rows.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IReligionAppService : ILogData
	{
		ReligionDto GetById(byte id);
		IList<ReligionGridDto> GetAll();
		PagingResult<ReligionGridDto> GetAllSearch(QuickSearchDto search);
		IList<ReligionDto> GetList();
		int Save(ReligionDto model, byte? id);
		int Remove(byte id);
	}
}

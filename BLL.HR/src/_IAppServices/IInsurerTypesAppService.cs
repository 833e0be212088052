/*
 * Declares the insurer types service contract. GetById takes a byte id while Save and Remove take
 * int ids, alongside grid, list and quick-search paged retrieval.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IInsurerTypesAppService : ILogData
	{
		InsurerListDto GetById(byte id);
		IList<InsurerGridDto> GetAll();
		PagingResult<InsurerGridDto> GetAllSearch(QuickSearchDto search);
		IList<InsurerListDto> GetList();
		int Save(InsurerDto model, int? id);
		int Remove(int id);
	}
}

/*
 * Declares the resignation reason service contract keyed by byte ids. GetById returns the same
 * save DTO that Save accepts, and the contract also offers listings, paging, removal and a string
 * next serial.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
	public interface IResignationReasonAppService : ILogData
	{
		ResignationReasonSaveDto GetById(byte id);
		IList<ResignationReasonGridDto> GetAll();
		PagingResult<ResignationReasonGridDto> GetAllSearch(QuickSearchDto search);
		IList<ResignationReasonListDto> GetList();
		int Save(ResignationReasonSaveDto model, byte? id);
		int Remove(byte id);
		string GetNextSerial();
	}
}

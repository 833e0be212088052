/*
 * Declares the insurance type service contract keyed by byte ids. Paged grid search uses its own
 * InsuranceTypeAPiSearchDto instead of QuickSearchDto, and it also offers a save with an optional
 * id, removal and a string next-serial lookup.
 */
using Models.HR;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices.BasicData.HumanResource
{
    public interface IInsuranceTypeAppService : ILogData
    {
        InsuranceTypeDto GetById(byte id);
        IList<InsuranceTypeDto> GetAll();
        PagingResult<InsuranceTypeGridDto> GetAllSearch(InsuranceTypeAPiSearchDto search);
        IList<InsuranceTypeListDto> GetList();
        int Save(InsuranceTypeDto model, byte? id);
        int Remove(byte id);
        string GetNextSerial();
    }
}

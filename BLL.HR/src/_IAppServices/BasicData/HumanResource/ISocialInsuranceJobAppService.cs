/*
 * Declares the social insurance job service contract. It is the only contract here keyed by a
 * string, so Save takes a plain string id, where sibling contracts take a nullable number.
 */
using Models.HR.BasicData.HumanResource;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices.BasicData.HumanResource
{
    public interface ISocialInsuranceJobAppService: ILogData
    {
        SocialInsuranceJobListDto GetById(string id);
        IList<SocialInsuranceJobGridDto> GetAll();
        PagingResult<SocialInsuranceJobGridDto> GetAllSearch(QuickSearchDto search);
        IList<SocialInsuranceJobListDto> GetList();
        int Save(SocialInsuranceJobDto model, string id);
        int Remove(string id);
    }
}

/*
 * Declares the employee resignation contract. GetById is keyed by employee code, and Save takes
 * the current date from the caller. Remove returns nothing, unlike the int-returning Remove of
 * sibling services.
 */
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Personal;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Dto;

namespace BLL.HR._IAppServices
{
    public interface IEmployeeResignationAppService : ILogData
    {
        EmployeeResignationReasonDto GetById(int employeeCode);
        PagingResult<EmployeeResignationGridDto> GetAllSearch(EmployeeResignationSearcDto search);
        int Save(EmployeeResignationSaveDto model, DateTime dateNow);
        void Remove(int id);
       
    }
}

/*
 * Declares the employee service contract: paged and full listing, lookup by id, save and remove,
 * plus monthly tax, salary detail and social insurance calculations. It also lists employees by
 * location, section and user with an optional text filter. It extends ILogData, so implementers
 * also carry that interface's members.
 */
using System.Collections.Generic;
using BLL.HR._IAppServices;
using DAL.HR.Model;
using Models.HR.BasicData.HumanResource;
using Models.HR.BasicData.Payroll;
using Models.HR.Personal;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices.Personal
{
    public interface IEmployeeAppService : ILogData
    {
        int GetNextFileNumber();
        EmployeeGetByIdDto GetById(int id);
        PagingResult<EmployeeGridDto> GetAll(SearchEmployeeModel search);
        List<EmployeeDto> GetAll();
        List<EmployeeListDto> GetList();
        /// <summary>
        /// The id is passed apart from the model and defaults to 0 when omitted.
        /// </summary>
        int Save(EmployeeSaveDto model, int id = 0);
        int Remove(int id);
        List<SalaryDetailGridDto> GetSalaryDetails();
        double CalcMonthlyTax(double amount);
        SocialInsuranceDto CalcMonthlyInsurance(byte insuranceCode, double insurableAmount);
        List<EmployeeListDto> GetEmployeesBySectionAndFilter(byte locationCode, string sectionCode, int userCode, string filter = "");
        /// <summary>
        /// The existing DTO is optional and defaults to null, and the result has the same type.
        /// </summary>
        SocialInsuranceDto CalculateSocialInsurance(EmployeeSocialInsuranceCalcDto model, SocialInsuranceDto socialInsuranceDto = null);

    }
}

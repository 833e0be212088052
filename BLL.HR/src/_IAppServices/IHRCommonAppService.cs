/*
 * Declares shared HR lookup getters, most of which return LookupDto lists for selection fields.
 * Unlike the other contracts here it does not extend ILogData, and IChangeMaritalStatusAppService
 * inherits every member of it, so adding a member here adds it to that contract too.
 */
using Models.HR.Personal;
using SharedKernel.Global.Dto;
using DAL.HR.Entities;
using Models.HR;
using System.Collections.Generic;

namespace BLL.HR._IAppServices
{
    public interface IHRCommonAppService
    {
        List<LookupDto> GetMainGrade();

        IList<EducationTypeListDto> GetEducationTypeList();

        List<LookupDto> GetGender();
        List<LookupDto> GetRepeatVacationType();
        List<LookupDto> GetCalcVacationYearlyFrom();
        List<LookupDto> GetCalculateAccord();
        List<LookupDto> GetPostingBalance();
        List<LookupDto> GetCalculateWay();
        List<LookupDto> GetInsuranceLocal();
        /// <summary>
        /// Returns a single ClosingYearandMonthDto rather than a lookup list.
        /// </summary>
        ClosingYearandMonthDto GetClosingMonthAndYear();
        List<LookupDto> GetAbate();
        List<LookupDto> GetVoluntary();
        List<LookupDto> GetEmployeeStatus();
        List<LookupDto> GetSalaryPaymentMethod();
        /// <summary>
        /// Takes a document code and returns one LocalDocumentAndCertification instead of a lookup
        /// list.
        /// </summary>
        LocalDocumentAndCertification GetExpirationDurationDocument(int docCode);
        List<LookupDto> GetDocumentationDone();
        /// <summary>
        /// Filters positions by a section code passed as a string and returns PositionDto items
        /// rather than lookups.
        /// </summary>
        List<PositionDto> GetAllPositionsBySectionCode(string sectionCode);
        List<LookupDto> GetAccountList();
        List<LookupDto> GetCalculateTypeList();
        List<LookupDto> GetSpecialRegisterList();
        List<LookupDto> GetSystemPaymentList();
        List<LookupDto> GetTaxSheetBandList();
        List<LookupDto> GetTaxTotal2023List();
        List<LookupDto> GetEffect();
        List<LookupDto> GetInsurable();
        List<LookupDto> GetMainSalares();
        List<LookupDto> GetBankFileType();
        List<LookupDto> GetCostCenterList();
        
	}
}

/*
 * Keeps one criminal-record clearance card per employee, with list, search, read, delete and save.
 * Searches filter by a quick name match or by employee code. Result rows are paged, and their
 * dates show as Gregorian or "Gregorian - Hijri" depending on the WFShowHijriDate parameter.
 * GetById returns the card's employee code in OldValue, and Save on edit refuses a card whose
 * employee differs from it. Writes copy LogData onto the unit of work before committing.
 */
using AutoMapper;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BLL.HR.AppServices
{
    public class EmployeeCriminalInvestigationAppService : BLL.HR._IAppServices.IEmployeeCriminalInvestigationAppService, BLL.HR._IAppServices.ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public LogData LogData { get; set; }

        public EmployeeCriminalInvestigationAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<EmployeeCriminalInvestigationGridDto> GetAll()
        {
            var lstGetAll = _unitOfWork.EmployeeCriminalInvestigationRepository.GetAll();
            var isShowHijriDate = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowHijriDate)));
            return _mapper.Map<List<EmployeeCriminalInvestigationGridDto>>(lstGetAll, o => o.Items[nameof(ConfigParametersKeys.WFShowHijriDate)] = isShowHijriDate);
        }

        /// <summary>
        /// Quick search matches only the Arabic and other employee names as substrings; otherwise
        /// only the employee code filter applies, and only when it is set.
        /// </summary>
        public PagingResult<EmployeeCriminalInvestigationGridDto> GetAllSearch(EmployeeCriminalInvestigationSearchDto search)
        {

            var lstSearch = _unitOfWork.EmployeeCriminalInvestigationRepository.GetAllQueryable();

            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                lstSearch = lstSearch.WhereIf(
                search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch) ).AsQueryable();
            }
            else
            {
                lstSearch = lstSearch.WhereIf(
                search.SrchEmployeeCode.HasValue,
                p => p.EmployeeCode == search.SrchEmployeeCode);
            }

            // The Hijri flag is read once per search, so every row on the page uses the same
            // setting.
            var isShowHijriDate = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowHijriDate)));
            var lstData = lstSearch.Select(p => new EmployeeCriminalInvestigationGridDto()
            {
                EmployeeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format("{0}-{1}", p.EmployeeCode, p.EmployeeCodeNavigation.Arabic_Name) :
                string.Format("{0}-{1}", p.EmployeeCodeNavigation.EmployeeCode, p.EmployeeCodeNavigation.Name),
                EmployeeCode = p.EmployeeCode,                  
                CardNumber = p.CardNumber,
                IssueDateStr= FormatDate(p.IssueDate, p.IssueDateHijri, isShowHijriDate),
                ExpireDateStr = FormatDate(p.ExpireDate, p.ExpireDateHijri, isShowHijriDate),
                IssuePlace=p.IssuePlace
            }).ToPagingResult(search.PagingRequest);
            return lstData;
        }

        /// <summary>
        /// A null date gives an empty string, and with showHijri false the result is yyyy-MM-dd
        /// alone. Otherwise the stored Hijri text is appended after " - ", or a conversion of the
        /// Gregorian date when the stored text is empty.
        /// </summary>
        public static string FormatDate(DateTime? gregorian, string hijri, bool showHijri)
        {
            if (gregorian == null)
                return string.Empty;

            string gregorianStr = gregorian.Value.ToString("yyyy-MM-dd");

            if (!showHijri)
                return gregorianStr;

            string hijriStr = string.IsNullOrEmpty(hijri)
                ? gregorian.Value.ConvertDateToHijri()
                : hijri;

            return $"{gregorianStr} - {hijriStr}";
        }

        /// <summary>
        /// A missing id throws CustomException, and OldValue carries the original employee code
        /// back so Save can detect a change of employee.
        /// </summary>
        public EmployeeCriminalInvestigationDto GetById(int id)
        {
            var cardMaster = _unitOfWork.EmployeeCriminalInvestigationRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            var model = _mapper.Map<EmployeeCriminalInvestigationDto>(cardMaster);
            model.OldValue = cardMaster.EmployeeCode;
            return model;
        }

        /// <summary>
        /// A missing id throws before the card is removed, and the method returns Commit's result.
        /// </summary>
        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var cardMaster = _unitOfWork.EmployeeCriminalInvestigationRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.EmployeeCriminalInvestigationRepository.Remove(cardMaster);
            return _unitOfWork.Commit();            
        }

        public int Save(EmployeeCriminalInvestigationSaveDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var cardMaster = _mapper.Map<EmployeeCriminalInvestigation>(model);
            // On add, any card for the same employee blocks the save. On edit, cards whose
            // EmployeeCode equals id are left out of the check, so the edited card does not count
            // against itself.
            bool exists = _unitOfWork.EmployeeCriminalInvestigationRepository.GetAllQueryable().Any(x =>
                   x.EmployeeCode == model.EmployeeCode &&
                   (id == null || x.EmployeeCode != id.Value));

            if (exists)
            {
                throw new CustomException(HRCommonRes.EmployeeCriminalInvestigationAlreadyExistsMsg);
            }

            if (id == null)
            {                               
                _unitOfWork.EmployeeCriminalInvestigationRepository.Add(cardMaster);
            }
            else
            {               
                // OldValue falls back to 0 when absent, and any employee code other than 0 is then
                // refused.
                if (cardMaster.EmployeeCode != model.OldValue.GetValueOrDefault())
                {
                    throw new CustomException(HRCommonRes.EmployeeCriminalInvestigationCanNotChangeEmployeeMsg);
                }             

                // The entity's EmployeeCode is set to id, and the same id keys the Edit.
                cardMaster.EmployeeCode = id.Value;
                _unitOfWork.EmployeeCriminalInvestigationRepository.Edit(id.Value, cardMaster);               
            }           
            // The model's EmployeeCode is set from the saved card after Commit and returned to the
            // caller.
            var res = _unitOfWork.Commit();
            model.EmployeeCode = cardMaster.EmployeeCode;
            return res;
        }

    }
}

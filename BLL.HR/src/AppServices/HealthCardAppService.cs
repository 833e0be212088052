/*
 * Serves health-card records: lists them, pages a search limited to employees the searching user
 * may see, loads one by key, and saves or deletes through the shared unit of work. Each write
 * copies the caller's LogData into the unit of work and commits. Only after that commit, and only
 * when payroll sync is on, is the change mirrored to payroll, so the local change stays committed
 * if the mirror fails. Save allows one card per employee, and grid dates go through FormatDate.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using DAL.HR.IRepositories;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using System.Linq.Expressions;

namespace BLL.HR.AppServices
{
    public class HealthCardAppService : IHealthCardAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public HealthCardAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<HealthCardGridDto> GetAll()
        {
            var list = _unitOfWork.HealthCardRepository.GetAll();
            var isShowHijriDate = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowHijriDate)));
            return _mapper.Map<List<HealthCardGridDto>>(list, o => o.Items[nameof(ConfigParametersKeys.WFShowHijriDate)] = isShowHijriDate);
        }
        public PagingResult<HealthCardGridDto> GetAllSearch(HealthCardSearchDto search)
        {
            // Every result is restricted to these employee codes, which depend on the searching
            // user id; the later filters only narrow this set.
            var employeeCodes = HRCommonFunctions.GetActiveEmployeeByUserPrivilege(search.SrchUserId, isGetSecondSponser: true);
            var list = _unitOfWork.HealthCardRepository.GetAllQueryable().Where(p => employeeCodes.Contains(p.EmployeeCode));
            // A quick search with text matches it inside either the Arabic or the other employee
            // name and ignores SrchEmployeeCode. Otherwise the employee-code filter applies only
            // when a code was given, so an empty search returns the cards of all permitted
            // employees.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                list = list.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                    p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                    p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }
            else
            {
                list = list.WhereIf(search.SrchEmployeeCode.HasValue,
                    p => p.EmployeeCode == search.SrchEmployeeCode);
            }

            // Read once per search, not per row; a null setting reads as false, which gives
            // Gregorian-only dates.
            bool isShowHijriDate = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(
                                Convert.ToString(ConfigParametersKeys.WFShowHijriDate)));

            // The label is "code-name", using the Arabic name when the current language is Arabic;
            // the projection is paged by the caller's PagingRequest.
            return list.Select(p => new HealthCardGridDto
            {
                EmployeeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? string.Format("{0}-{1}", p.EmployeeCode, p.EmployeeCodeNavigation.Arabic_Name)
                : string.Format("{0}-{1}", p.EmployeeCodeNavigation.EmployeeCode, p.EmployeeCodeNavigation.Name),
                HealthCardCode = p.HealthCardCode,
                CardNumber = p.CardNumber,

                IssueDateStr = FormatDate(p.IssueDate, p.IssueDateHijri, isShowHijriDate),
                ExpireDateStr = FormatDate(p.ExpireDate, p.ExpireDateHijri, isShowHijriDate),
                EndTrainingDateStr = FormatDate(p.EndTrainingDate, p.EndTrainingDateHijri, isShowHijriDate),

                InvoiceDateStr = FormatDate(p.InvoiceDate, p.InvoiceDateHijri, isShowHijriDate),

                IssuePlace = p.IssuePlace,
                InvoiceNumber = p.InvoiceNumber,
                Closed = p.Closed
            }).ToPagingResult(search.PagingRequest);
        }

        /// <summary>
        /// Returns an empty string without a Gregorian date, "yyyy-MM-dd" when Hijri is off, and
        /// otherwise "yyyy-MM-dd - hijri". A stored Hijri string wins, and the converted Gregorian
        /// date is used only when the stored one is null or empty.
        /// </summary>
        public static string FormatDate(DateTime? gregorian, string? hijri, bool showHijri)
        {
            if (gregorian == null)
                return string.Empty;

            string gregorianStr = gregorian.Value.ToString("yyyy-MM-dd");

            if (!showHijri)
                return gregorianStr;

            string hijriStr = string.IsNullOrEmpty(hijri) ? DateUtilities.ConvertDateToHijri(gregorian.Value) : hijri;
            return $"{gregorianStr} - {hijriStr}";
        }

        public HealthCardDto GetById(int id)
        {
            var entity = _unitOfWork.HealthCardRepository.GetById(id);
            if (entity != null)
            {
                return _mapper.Map<HealthCardDto>(entity);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _unitOfWork.HealthCardRepository.GetById(id);
            if (entity == null)
            {
                throw new CustomException(HRCommonRes.NotExistdata);
            }
            _unitOfWork.HealthCardRepository.Remove(entity);
            // Sync runs only after the commit and takes EmployeeCode from the entity loaded before
            // removal, so the payroll delete is given the employee code, not the card key.
            var recordAffected = _unitOfWork.Commit();
            
            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                SyncWithPayRoll.HR.SyncHealthCardWithPayRoll.SyncDeleteHealthCard(ApplicationContext.ConnectionManager.BranchConnectionString
                    , ApplicationContext.ConnectionManager.PayrollConnectionString, entity.EmployeeCode);
            }

            return recordAffected;
        }

        public int Save(HealthCardSaveDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _mapper.Map<HealthCardSaveDto, HealthCard>(model);
            // Allows one card per employee; when editing, the card being saved is left out.
            // Editing card 5 of employee 12 passes, while adding a second card for employee 12
            // throws.
            var exists = _unitOfWork.HealthCardRepository.GetAllQueryable()
                .Any(x => x.EmployeeCode == model.EmployeeCode && (!id.HasValue || x.HealthCardCode != id.Value));

            if (exists)
            {
                throw new CustomException(HRCommonRes.HealthCardAlreadyExistsMsg);
            }
            if (id == null)
            {
                _unitOfWork.HealthCardRepository.Add(entity);
            }
            else
            {
                entity.HealthCardCode = id.Value;
                _unitOfWork.HealthCardRepository.Edit(id.Value, entity);
            }
            var recordAffected = _unitOfWork.Commit();
            
            // After the commit the entity holds its key, including a newly generated one on add,
            // and it is copied back into the caller's model.
            model.HealthCardCode = entity.HealthCardCode;
            
            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                // The last argument tells the sync whether this was an insert (id null) or an
                // update.
                SyncWithPayRoll.HR.SyncHealthCardWithPayRoll.SyncWithPayRoll(ApplicationContext.ConnectionManager.BranchConnectionString,
                    ApplicationContext.ConnectionManager.PayrollConnectionString, entity, id == null);
            }

            return recordAffected;
            
        }
    }
}

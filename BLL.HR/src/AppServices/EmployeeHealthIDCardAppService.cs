/*
 * Keeps one health ID card per employee, keyed by the employee's code, with list, search, read,
 * delete and save; a second card for an employee is refused. Searches filter by a quick name match
 * or by employee code, and page rows whose dates go through HRCommonFunctions.FormatDate. Writes
 * copy LogData onto the unit of work before their one commit.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices
{
    /// <summary>
    /// Only Remove and Save use LogData: each copies it onto the unit of work before touching the
    /// repository, so their commit carries it, while the read methods leave it unused.
    /// </summary>
    public class EmployeeHealthIDCardAppService : IEmployeeHealthIDCardAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public EmployeeHealthIDCardAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<EmployeeHealthIDCardGridDto> GetAll()
        {
            var list = _unitOfWork.EmployeeHealthIDCardRepository.GetAll();
            return _mapper.Map<List<EmployeeHealthIDCardGridDto>>(list);
        }

        public PagingResult<EmployeeHealthIDCardGridDto> GetAllSearch(EmployeeHealthIDCardSearchDto search)
        {
            var list = _unitOfWork.EmployeeHealthIDCardRepository.GetAllQueryable();
            // Quick search wins over the employee-code filter; when IsQuickSearch is set but its
            // text is null or empty, control falls to the else branch and the code filter applies
            // instead.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                list = list.Where(p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                    p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch));
            }
            else
            {
                list = list.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode);
            }

            // The language is read once, outside the projection. EmployeeName joins code and name
            // with a hyphen, so code 15 gives "15-" followed by the Arabic or the other name.
            var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
            return list.Select(p => new EmployeeHealthIDCardGridDto
            {
                EmployeeCode = p.EmployeeCode,
                EmployeeName = string.Format("{0}-{1}", p.EmployeeCode, isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name),
                CardNumber = p.CardNumber,
                IssuePlace = p.IssuePlace,
                IssueDateStr = HRCommonFunctions.FormatDate(p.IssueDate, p.IssueDateHijri),
                ExpireDateStr = HRCommonFunctions.FormatDate(p.ExpireDate, p.ExpireDateHijri),
                HealthIDTypeName = p.HealthIDTypeCodeNavigation == null ? string.Empty
                    : (isArabic ? p.HealthIDTypeCodeNavigation.Arabic_Name : p.HealthIDTypeCodeNavigation.Name)
            }).ToPagingResult(search.PagingRequest);
        }

        public EmployeeHealthIDCardDto GetById(int id)
        {
            // A missing card is reported by throwing CustomException with NotExistdata, not by
            // returning null.
            var entity = _unitOfWork.EmployeeHealthIDCardRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            return _mapper.Map<EmployeeHealthIDCardDto>(entity);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _unitOfWork.EmployeeHealthIDCardRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.EmployeeHealthIDCardRepository.Remove(entity);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// The card's key is the employee code, so an edit keeps the card on the employee named by
        /// id whatever employee the model names.
        /// </summary>
        public int Save(EmployeeHealthIDCardSaveDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _mapper.Map<EmployeeHealthIDCard>(model);
            if (id == null)
            {
                // The one-card-per-employee rule is checked only when adding; an edit skips it,
                // since the key is forced to id below.
                if (_unitOfWork.EmployeeHealthIDCardRepository.GetAllQueryable().Any(x => x.EmployeeCode == model.EmployeeCode))
                {
                    throw new CustomException(HRCommonRes.EmployeeHealthIDCardAlreadyExistsMsg);
                }
                _unitOfWork.EmployeeHealthIDCardRepository.Add(entity);
            }
            else
            {
                // This checks only that the card exists; the row it reads is discarded, and the
                // values written come from the mapped model.
                _ = _unitOfWork.EmployeeHealthIDCardRepository.GetById(id.Value) ?? throw new CustomException(HRCommonRes.NotExistdata);
                // Example: with id 15 and model.EmployeeCode 20, the edit is stored under 15, and
                // model.EmployeeCode is set back to 15 after the commit.
                entity.EmployeeCode = id.Value;
                _unitOfWork.EmployeeHealthIDCardRepository.Edit(id.Value, entity);
            }
            // Add or edit and the log data go out in this one commit, whose return value is handed
            // back to the caller unchanged.
            var result = _unitOfWork.Commit();
            // The caller's model gets the code the saved card carries, which is the model's own
            // code on add and id on edit.
            model.EmployeeCode = entity.EmployeeCode;
            return result;
        }
    }
}

/*
 * Records employee resignations. A resignation adds a reason row for the employee and writes the
 * resignation fields kept on the employee (code, date, rehire flag, comment, posting date); both
 * go in one commit. Reads and removal are keyed by the employee code, removal also clears those
 * fields, and the search covers only the employees linked to the searching user or created by them.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices
{
    public class EmployeeResignationAppService : IEmployeeResignationAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public EmployeeResignationAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public PagingResult<EmployeeResignationGridDto> GetAllSearch(EmployeeResignationSearcDto search)
        {
            var userEmployees = _unitOfWork.SecurityUserEmployeeRepo.GetAllAsQueryable()
                .Where(p => p.SecurityUserCode == search.SrchUserId).Select(p => p.EmployeeCode).ToHashSet();
            var list = _unitOfWork.EmployeeResignationReasonRepository.GetAllQueryable()
                .Where(p => userEmployees.Contains(p.EmployeeCode) || p.EmployeeCodeNavigation.Audit.CreatedBy == search.SrchUserId);
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                list = list.Where(p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                    p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch));
            }
            else
            {
                list = list.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode);
            }

            var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
            return list.Select(p => new EmployeeResignationGridDto
            {
                EmployeeCode = p.EmployeeCode,
                EmployeeName = string.Format("{0}-{1}", p.EmployeeCode, isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name),
                ResignationName = p.ResignationCodeNavigation == null ? string.Empty
                    : (isArabic ? p.ResignationCodeNavigation.Arabic_Name : p.ResignationCodeNavigation.Name),
                ResignationDate = HRCommonFunctions.FormatDate(p.EmployeeCodeNavigation.ResignationDate, p.EmployeeCodeNavigation.ResignationDateHijri),
                ResignationComment = p.EmployeeCodeNavigation.ResignationComment
            }).ToPagingResult(search.PagingRequest);
        }

        /// <summary>
        /// Returns the employee's latest reason row with the employee's resignation fields.
        /// </summary>
        public EmployeeResignationReasonDto GetById(int employeeCode)
        {
            var entity = _unitOfWork.EmployeeResignationReasonRepository.GetAllQueryable().Include(p => p.EmployeeCodeNavigation)
                .Where(p => p.EmployeeCode == employeeCode).OrderByDescending(p => p.EmployeeResignationReasonCode).FirstOrDefault()
                ?? throw new CustomException(HRCommonRes.NotExistdata);
            return _mapper.Map<EmployeeResignationReasonDto>(entity);
        }

        /// <summary>
        /// dateNow is stamped as the resignation's posting date and as the employee's modification
        /// date.
        /// </summary>
        public int Save(EmployeeResignationSaveDto model, DateTime dateNow)
        {
            _unitOfWork.LogData = LogData;
            var employee = _unitOfWork.EmployeeRepo.GetAllQueryable().FirstOrDefault(x => x.EmployeeCode == model.EmployeeCode)
                ?? throw new CustomException(ValidatorRes.EmployeeNotFoundMsg);
            var entity = _mapper.Map<EmployeeResignationReason>(model);
            _unitOfWork.EmployeeResignationReasonRepository.Add(entity);

            employee.ResignationCode = model.ResignationCode;
            employee.ResignationDate = model.ResignationDate;
            employee.ResignationDateHijri = model.ResignationDateHijri;
            employee.Hirable = model.Hirable;
            employee.ResignationComment = model.ResignationComment;
            employee.ResignationPostingDate = dateNow;
            employee.Audit.ModifiedBy = model.Audit?.CreatedBy;
            employee.Audit.ModificationDate = dateNow;
            _unitOfWork.EmployeeRepo.UpdateEmployee(employee);

            var result = _unitOfWork.Commit();
            model.EmployeeResignationReasonCode = entity.EmployeeResignationReasonCode;
            return result;
        }

        /// <summary>
        /// id is the employee code: every reason row of the employee is removed and the employee's
        /// resignation fields are cleared.
        /// </summary>
        public void Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var reasons = _unitOfWork.EmployeeResignationReasonRepository.Find(p => p.EmployeeCode == id).ToList();
            var employee = _unitOfWork.EmployeeRepo.GetById(id);
            if (reasons.Count == 0 || employee == null)
            {
                throw new CustomException(HRCommonRes.NotExistdata);
            }
            _unitOfWork.EmployeeResignationReasonRepository.RemoveRange(reasons);

            employee.ResignationCode = null;
            employee.ResignationDate = null;
            employee.ResignationDateHijri = null;
            employee.Hirable = null;
            employee.ResignationComment = null;
            employee.ResignationPostingDate = null;
            _unitOfWork.EmployeeRepo.UpdateEmployee(employee);
            _unitOfWork.Commit();
        }
    }
}

/*
 * Serves the marital status change screens with a paged search, a read by key, a save, and two
 * helpers for the next serial and the employee's current status. Save maps the DTO to an entity,
 * adds it or edits it, writes the new status and audit fields onto the employee, and commits both
 * together. The new key goes back through the DTO. Serial checks and numbering use
 * HRCommonAppService's Dapper queries on the branch connection, outside the unit of work, so rows
 * still pending in the unit of work are not counted.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.Personal;
using DAL.HR;
using DAL.HR.Entities.Personal;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices.Personal;

/// <summary>
/// Records changes of an employee's marital status. Every save also sets the employee's marital
/// status to the change's new status in the same commit; a new change must carry an unused serial.
/// The shared lookups come from HRCommonAppService.
/// </summary>
public class ChangeMaritalStatusAppService(IUnitOfWork unitOfWork, IMapper mapper) : HRCommonAppService(unitOfWork, mapper), IChangeMaritalStatusAppService, ILogData
{
    /// <summary>
    /// Both this class and the HRCommonAppService base hold the same mapper and unit of work, since
    /// the primary-constructor parameters are stored here and also passed to the base.
    /// </summary>
    private readonly IMapper _mapper = mapper;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    /// <summary>
    /// Never assigned in this class; Save copies whatever it holds onto the unit of work, so a
    /// value set before the call is the one the commit sees.
    /// </summary>
    public LogData LogData { get; set; }

    public PagingResult<ChangeMaritalStatusGridDto> GetAll(ChangeMaritalStatusSearchDto search)
    {
        var list = _unitOfWork.ChangeMaritalStatusRepository.GetAllQueryable();
        // Quick search also matches the serial as exact text, so "12" finds serial 12 but not 120.
        if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
        {
            list = list.Where(p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString() == search.SrchQuickSearch);
        }
        else
        {
            // Used only when quick search is off or empty; with no SrchEmployeeCode every change
            // is listed.
            list = list.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode);
        }

        var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
        // EffectDate and Closed pass through unformatted, while the old and new status names
        // follow the current language.
        return list.Select(p => new ChangeMaritalStatusGridDto
        {
            ChangeMaritalStatusCode = p.ChangeMaritalStatusCode,
            Serial = p.Serial,
            EmployeeName = string.Format("{0}-{1}", p.EmployeeCode, isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name),
            OldStatusName = isArabic ? p.OldMaritalStatusNavigation.Arabic_Name : p.OldMaritalStatusNavigation.Name,
            NewStatusName = isArabic ? p.NewMaritalStatusNavigation.Arabic_Name : p.NewMaritalStatusNavigation.Name,
            EffectDate = p.EffectDate,
            Closed = p.Closed
        }).ToPagingResult(search.PagingRequest);
    }

    public ChangeMaritalStatusDto GetById(int id)
    {
        // A missing id raises CustomException with NotExistdata instead of returning null.
        var entity = _unitOfWork.ChangeMaritalStatusRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
        return _mapper.Map<ChangeMaritalStatusDto>(entity);
    }

    /// <summary>
    /// A zero ChangeMaritalStatusCode adds, any other edits that change.
    /// </summary>
    public int Save(ChangeMaritalStatusSaveDto dto)
    {
        _unitOfWork.LogData = LogData;
        var employee = _unitOfWork.EmployeeRepo.GetAllQueryable().FirstOrDefault(x => x.EmployeeCode == dto.EmployeeCode)
            ?? throw new CustomException(ValidatorRes.EmployeeNotFoundMsg);
        var entity = _mapper.Map<ChangeMaritalStatus>(dto);
        // isAdd also chooses which audit fields are copied onto the employee below.
        var isAdd = dto.ChangeMaritalStatusCode == 0;
        if (isAdd)
        {
            // Only adds are checked, so an edit keeps its serial unchecked. If serial 7 is already
            // stored, the message names 7.
            if (CheckSerialExist("ChangeMaritalStatus", "ChangeMaritalStatusCode", "Serial", dto.Serial))
            {
                throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, dto.Serial));
            }
            _unitOfWork.ChangeMaritalStatusRepository.Add(entity);
        }
        else
        {
            // The edited change must already exist under its key.
            _ = _unitOfWork.ChangeMaritalStatusRepository.GetById(dto.ChangeMaritalStatusCode) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.ChangeMaritalStatusRepository.Edit(dto.ChangeMaritalStatusCode, entity);
        }

        // The employee takes this change's NewStatus on edits as well, so editing an older change
        // also resets the current status to its new one.
        employee.MaritalCode = entity.NewStatus;
        // An add stamps the creator and creation date, an edit the modifier and modification date;
        // a null Audit leaves both null.
        employee.Audit.ModifiedBy = isAdd ? dto.Audit?.CreatedBy : dto.Audit?.ModifiedBy;
        employee.Audit.ModificationDate = isAdd ? dto.Audit?.CreationDate : dto.Audit?.ModificationDate;
        _unitOfWork.EmployeeRepo.UpdateEmployee(employee);

        // The change row and the employee update are saved in this one commit.
        var result = _unitOfWork.Commit();
        // The generated key is read back only after the commit, so a new change reports its
        // database key.
        dto.ChangeMaritalStatusCode = entity.ChangeMaritalStatusCode;
        return result;
    }

    public int GetNextSerial()
    {
        // The base query returns a double that is truncated to int: a highest serial of 41 gives
        // 42, and an empty table gives 1.
        return (int)GetNextSerial("ChangeMaritalStatus", "ChangeMaritalStatusCode", "Serial");
    }

    public byte? GetEmployeeMaritalStatus(int employeeCode)
    {
        // A missing employee throws; an employee with no marital code returns null.
        var employee = _unitOfWork.EmployeeRepo.GetById(employeeCode) ?? throw new CustomException(HRCommonRes.NotExistdata);
        return employee.MaritalCode;
    }
}

/*
 * Handles military records through MilitaryDataRepository: a paged search, a read by key, a save
 * and a delete. The search filters by quick text over the employee's names and the certification
 * number, or by employee code. It projects grid rows naming the military and city entries in the
 * current language, with dates formatted from their Gregorian and Hijri values. Save maps the DTO,
 * then adds it or edits it after checking the row exists, and puts the key back on the DTO.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.Personal;
using DAL.HR;
using DAL.HR.Entities.Personal;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices.Personal;

/// <summary>
/// Employees' military data. Writes copy LogData onto the unit of work before their one commit
/// and return its result.
/// </summary>
public class MilitaryDataAppService(IUnitOfWork unitOfWork, IMapper mapper) : IMilitaryDataAppService, ILogData
{
    private readonly IMapper _mapper = mapper;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    /// <summary>
    /// Never set in this class; Save and Delete copy it onto the unit of work before their commit.
    /// </summary>
    public LogData LogData { get; set; }

    public PagingResult<MilitaryDataGridDto> GetAll(MilitaryDataSearchDto search)
    {
        var list = _unitOfWork.MilitaryDataRepository.GetAllQueryable();
        if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
        {
            // Quick text matches any part of either name or the certification number;
            // SrchEmployeeCode is then ignored.
            list = list.Where(p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch) || p.CertificationNumber.Contains(search.SrchQuickSearch));
        }
        else
        {
            list = list.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode);
        }

        var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
        // Military and city names are taken from their navigations in the current language; dates
        // become strings through HRCommonFunctions.FormatDate.
        return list.Select(p => new MilitaryDataGridDto
        {
            MilitaryDataCode = p.MilitaryDataCode,
            EmployeeName = string.Format("{0}-{1}", p.EmployeeCode, isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name),
            MilitaryName = isArabic ? p.MilitaryCodeNavigation.Arabic_Name : p.MilitaryCodeNavigation.Name,
            CityName = isArabic ? p.CityCodeNavigation.Arabic_Name : p.CityCodeNavigation.Name,
            CertificationNumber = p.CertificationNumber,
            MilitaryDate = HRCommonFunctions.FormatDate(p.MilitaryDate, p.MilitaryDateHijri),
            MilitaryExpireDate = HRCommonFunctions.FormatDate(p.MilitaryExpireDate, p.MilitaryExpireDateHijri)
        }).ToPagingResult(search.PagingRequest);
    }

    public MilitaryDataDto GetById(int id)
    {
        // An unknown id throws NotExistdata.
        var entity = _unitOfWork.MilitaryDataRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
        return _mapper.Map<MilitaryDataDto>(entity);
    }

    /// <summary>
    /// A zero MilitaryDataCode adds, any other edits that record.
    /// </summary>
    public int Save(MilitaryDataSaveDto dto)
    {
        _unitOfWork.LogData = LogData;
        var entity = _mapper.Map<MilitaryData>(dto);
        if (dto.MilitaryDataCode == 0)
        {
            _unitOfWork.MilitaryDataRepository.Add(entity);
        }
        else
        {
            // Edits require the record to exist under its key before it is overwritten.
            _ = _unitOfWork.MilitaryDataRepository.GetById(dto.MilitaryDataCode) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.MilitaryDataRepository.Edit(dto.MilitaryDataCode, entity);
        }
        var result = _unitOfWork.Commit();
        // The key is copied back after the commit so new records report their generated key.
        dto.MilitaryDataCode = entity.MilitaryDataCode;
        return result;
    }

    public int Delete(int id)
    {
        _unitOfWork.LogData = LogData;
        // Loading first makes an unknown id throw instead of committing nothing.
        var entity = _unitOfWork.MilitaryDataRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
        _unitOfWork.MilitaryDataRepository.Remove(entity);
        return _unitOfWork.Commit();
    }
}

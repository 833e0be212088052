/*
 * Handles the receipts' paged search, read by key, save and delete, each going through
 * LaporOfficeReceiptRepository on the unit of work. The search narrows by quick text over names
 * and issue number, or by employee code, then projects grid rows whose dates are formatted from
 * each Gregorian and Hijri pair. Save and Delete throw CustomException when the key they edit or
 * delete has no row. Neither returns the commit result.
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
/// Lapor office receipts, stored as WorkCube rows through LaporOfficeReceiptRepository. Writes copy
/// LogData onto the unit of work before their one commit.
/// </summary>
public class LaporOfficeReceiptAppService(IUnitOfWork unitOfWork, IMapper mapper) : ILaporOfficeReceiptAppService, ILogData
{
    private readonly IMapper _mapper = mapper;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    /// <summary>
    /// Never assigned here; Save and Delete copy it onto the unit of work before committing.
    /// </summary>
    public LogData LogData { get; set; }

    public PagingResult<WorkCubeGridDto> GetAll(WorkCubeSearchDto search)
    {
        var list = _unitOfWork.LaporOfficeReceiptRepository.GetAllQueryable();
        // Quick search matches any part of the employee's Arabic or other name or of the issue
        // number, and takes precedence over SrchEmployeeCode.
        if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
        {
            list = list.Where(p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch) || p.CubeIssueNumber.Contains(search.SrchQuickSearch));
        }
        else
        {
            // With no employee code and no quick text, all receipts are paged.
            list = list.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode);
        }

        var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
        // Employee 15 named "Ali" shows as "15-Ali"; the name follows the language read just
        // above.
        return list.Select(p => new WorkCubeGridDto
        {
            WorkCubeCode = p.WorkCubeCode,
            EmployeeName = string.Format("{0}-{1}", p.EmployeeCode, isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name),
            CubeIssueNumber = p.CubeIssueNumber,
            CubeIssuePlace = p.CubeIssuePlace,
            CubeIssueDate = HRCommonFunctions.FormatDate(p.CubeIssueDate, p.CubeIssueDateHijri),
            CubeSavedDate = HRCommonFunctions.FormatDate(p.CubeSavedDate, p.CubeSavedDateHijri)
        }).ToPagingResult(search.PagingRequest);
    }

    public WorkCubeDto GetById(int id)
    {
        // A missing id throws NotExistdata rather than returning null.
        var entity = _unitOfWork.LaporOfficeReceiptRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
        return _mapper.Map<WorkCubeDto>(entity);
    }

    /// <summary>
    /// A zero WorkCubeCode adds, any other edits that receipt.
    /// </summary>
    public void Save(WorkCubeSaveDto dto)
    {
        _unitOfWork.LogData = LogData;
        var entity = _mapper.Map<WorkCube>(dto);
        if (dto.WorkCubeCode == 0)
        {
            _unitOfWork.LaporOfficeReceiptRepository.Add(entity);
        }
        else
        {
            // An edit first confirms that the receipt exists, so an unknown key fails before
            // anything is staged.
            _ = _unitOfWork.LaporOfficeReceiptRepository.GetById(dto.WorkCubeCode) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.LaporOfficeReceiptRepository.Edit(dto.WorkCubeCode, entity);
        }
        // The commit's result is dropped; callers learn the saved key only through
        // dto.WorkCubeCode.
        _unitOfWork.Commit();
        dto.WorkCubeCode = entity.WorkCubeCode;
    }

    public void Delete(int id)
    {
        _unitOfWork.LogData = LogData;
        // The receipt is loaded first so a missing id throws instead of removing nothing.
        var entity = _unitOfWork.LaporOfficeReceiptRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
        _unitOfWork.LaporOfficeReceiptRepository.Remove(entity);
        _unitOfWork.Commit();
    }
}

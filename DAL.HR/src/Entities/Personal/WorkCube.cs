/*
 * Keeps an employee's work cube document: issue number, place and date are required at creation,
 * while the saved date and both Hijri date strings may be null. The Hijri strings sit beside the
 * DateTime values with no conversion between them, and audit data lives in the owned Audit object
 * that IAudit requires.
 */
using System;
using SharedKernel.Global.Entities;


namespace DAL.HR.Entities.Personal;

/// <summary>
/// WorkCube: ph_EmployeeWorkCube
/// 
/// مكعب عمل للموظفين.
/// </summary>
public partial class WorkCube:IAudit
{
    /// <summary>
    /// WorkCubeCode: tpk: رقم مكعب العمل
    /// </summary>
    public int WorkCubeCode { get; set; }

    /// <summary>
    /// EmployeeCode: fk: كود الموظف
    /// </summary>
    public int EmployeeCode { get; set; }

    /// <summary>
    /// CubeIssueDate: تاريخ الاصدار
    /// </summary>
    public required DateTime CubeIssueDate { get; set; }

    /// <summary>
    /// CubeIssuePlace: جهة الاصدار
    /// </summary>
    public required string CubeIssuePlace { get; set; }

    /// <summary>
    /// CubeSavedDate: تاريخ الحفظ
    /// </summary>
    public DateTime? CubeSavedDate { get; set; }

    /// <summary>
    /// CubeIssueNumber: رقم المكعب
    /// </summary>
    public required string CubeIssueNumber { get; set; }

    /// <summary>
    /// CubeIssueDateHijri: تاريخ الاصدار (هجري)
    /// </summary>
    public string? CubeIssueDateHijri { get; set; }

    /// <summary>
    /// CubeSavedDateHijri: تاريخ الحفظ (هجري)
    /// </summary>
    public string? CubeSavedDateHijri { get; set; }

    #region Audit
    /// <summary>
    /// navigation obj: CreateModify - related object from AuditOwnedNavigation
    /// </summary>
    public virtual CreateModify Audit { get; set; } = null!;
    #endregion Audit
    #region Navigation Properties

    /// <summary>
    /// Joined through EmployeeCode; virtual so lazy-loading proxies can load it, with null! only
    /// quieting nullable warnings.
    /// </summary>
    public virtual Employee EmployeeCodeNavigation { get; set; } = null!;

    #endregion Navigation Properties
}

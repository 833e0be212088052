/*
 * Stores an employee's military service record: status code, city and district, certificate
 * number, Gregorian dates as DateTime values with Hijri counterparts as free strings, plus
 * optional standby expiry, information and notes. Nothing in the class derives one calendar form
 * from the other, so keeping a Gregorian date and its Hijri string in agreement is up to whoever
 * sets them. MilitaryDate and MilitaryExpireDate are non-nullable and hold DateTime.MinValue when
 * left unset, while StandbyExpireDate stays null when absent. Creation and modification data sit
 * in the owned Audit object that IAudit requires.
 */
using System;
using SharedKernel.Global.Entities;


namespace DAL.HR.Entities.Personal;

/// <summary>
/// MilitaryData:  ph_EmployeeMilitaryData
/// 
/// مواد العسكرية للموظفين.
/// </summary>
public partial class MilitaryData : IAudit
{
    /// <summary>
    /// MilitaryDataCode: tpk: رقم المواد العسكرية ل الموظفين
    /// </summary>
    public int MilitaryDataCode { get; set; }

    /// <summary>
    /// EmployeeCode: fk: كود الموظف
    /// </summary>
    public int EmployeeCode { get; set; }

    /// <summary>
    /// MilitaryCode: fk: كود الحالة العسكرية
    /// </summary>
    public byte MilitaryCode { get; set; }

    /// <summary>
    /// CityCode: fk: كود المدينة
    /// </summary>
    public int CityCode { get; set; }

    /// <summary>
    /// MilitaryDate: تاريخ الهيلاء
    /// </summary>
    public DateTime MilitaryDate { get; set; }

    /// <summary>
    /// MilitaryExpireDate: تاريخ الانتهاء ميلادي
    /// </summary>
    public DateTime MilitaryExpireDate { get; set; }

    /// <summary>
    /// District: الحي
    /// </summary>
    public required string District { get; set; }

    /// <summary>
    /// CertificationNumber: رقم الشهادة
    /// </summary>
    public required string CertificationNumber { get; set; }

    /// <summary>
    /// IssueDateHijri: تاريخ الهيلاء هجري
    /// </summary>
    public string? IssueDateHijri { get; set; }

    /// <summary>
    /// ExpireDateHijri: تاريخ الانتهاء هجري
    /// </summary>
    public string? ExpireDateHijri { get; set; }

    /// <summary>
    /// MilitaryDateHijri: تاريخ الهيلاء (هجري)
    /// </summary>
    public string? MilitaryDateHijri { get; set; }

    /// <summary>
    /// MilitaryExpireDateHijri: تاريخ الانتهاء (هجري)
    /// </summary>
    public string? MilitaryExpireDateHijri { get; set; }

    /// <summary>
    /// MilitaryInformation: Military Information
    /// </summary>
    public string? MilitaryInformation { get; set; }

    /// <summary>
    /// MilitaryNotes: Military Notes
    /// </summary>
    public string? MilitaryNotes { get; set; }

    /// <summary>
    /// StandbyExpireDate: تاريخ الانتهاء احتياطي
    /// </summary>
    public DateTime? StandbyExpireDate { get; set; }

    /// <summary>
    /// StandbyExpireDateHijri: تاريخ الانتهاء حيتاطي (هجري)
    /// </summary>
    public string? StandbyExpireDateHijri { get; set; }

    #region Audit
    /// <summary>
    /// navigation obj: CreateModify - related object from AuditOwnedNavigation
    /// </summary>
    public virtual CreateModify Audit { get; set; } = null!;
    #endregion Audit
    #region Navigation Properties

    /// <summary>
    /// Typed as Cities and joined through the int CityCode.
    /// </summary>
    public virtual Cities CityCodeNavigation { get; set; } = null!;

    /// <summary>
    /// Joined through EmployeeCode; virtual so lazy-loading proxies can load it on first access.
    /// </summary>
    public virtual Employee EmployeeCodeNavigation { get; set; } = null!;

    /// <summary>
    /// Joined through the byte MilitaryCode, so the related key has to fit a byte.
    /// </summary>
    public virtual Military MilitaryCodeNavigation { get; set; } = null!;

    #endregion Navigation Properties
}

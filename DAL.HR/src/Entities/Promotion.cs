/*
 * Captures one promotion or change for an employee as a before-and-after snapshot. Each old value
 * of guest, section, position, level, location, grade, project and salary is paired with a new
 * one, alongside approval flags, amounts and audit data. Most salary, approval and bookkeeping
 * fields carry the IgnoreUpdate marker, while the old and new assignment fields mostly do not.
 * Navigations resolve each old and new code to its own row, and SalaryDetailOlds collects
 * SalaryDetailOld rows for the promotion.
 */
using SharedKernel.Global.Entities;
using SharedKernel.HR.Helper;
using System;
using System.Collections.Generic;

namespace DAL.HR.Entities
{
  public class Promotion : IAudit
  {
    public int PromotionCode { get; set; }
    public double Serial { get; set; }
    public int? EmployeeCode { get; set; }
    public byte? PromotionReasonCode { get; set; }
    public DateTime? PromotionDate { get; set; }
    [IgnoreUpdate]
    public double? OldSalary { get; set; }
    [IgnoreUpdate]
    public double? NewSalary { get; set; }
    /// <summary>
    /// OldGuest is untagged while NewGuest is tagged IgnoreUpdate, so the two halves of this pair
    /// are not treated alike by code that reads the marker.
    /// </summary>
    public byte? OldGuest { get; set; }
    /// <summary>
    /// Section and position are stored as strings yet have Section and Position navigations, so
    /// those relations key on text values.
    /// </summary>
    public string OldSection { get; set; }
    public string OldPosition { get; set; }
    public byte? OldLevel { get; set; }
    [IgnoreUpdate]
    public byte? NewGuest { get; set; }
    public string NewSection { get; set; }
    public string NewPosition { get; set; }
    public byte? NewLevel { get; set; }
    [IgnoreUpdate]
    public bool? Closed { get; set; }
    /// <summary>
    /// IsEditable is non-nullable and is false on a new instance until set.
    /// </summary>
    [IgnoreUpdate]
    public bool IsEditable { get; set; }
    public byte? OldLocation { get; set; }
    public byte? NewLocation { get; set; }
    /// <summary>
    /// Salary comes in total, basic and Ex forms, each with old and new values; basic also has old
    /// and new currency amounts, next to CurrencyCode and IncreasesCurrencyAmount.
    /// </summary>
    [IgnoreUpdate]
    public double? OldBasicSalary { get; set; }
    [IgnoreUpdate]
    public double? NewBasicSalary { get; set; }
    [IgnoreUpdate]
    public DateTime? PositingDate { get; set; }
    [IgnoreUpdate]
    public double? IncreasesAmount { get; set; }
    [IgnoreUpdate]
    public double? Fixedinsurance { get; set; }
    [IgnoreUpdate]
    public double? OldExSalary { get; set; }
    [IgnoreUpdate]
    public double? NewExSalary { get; set; }
    [IgnoreUpdate]
    public byte? CurrencyCode { get; set; }
    [IgnoreUpdate]
    public double? IncreasesCurrencyAmount { get; set; }
    [IgnoreUpdate]
    public double? OldBasicCurrency { get; set; }
    [IgnoreUpdate]
    public double? NewBasicCurrency { get; set; }
    [IgnoreUpdate]
    public int? SystemType { get; set; }
    [IgnoreUpdate]
    public string PositingDateHijri { get; set; }
    public string PromotionDateHijri { get; set; }
    [IgnoreUpdate]
    public string Comment { get; set; }
    [IgnoreUpdate]
    public int? OldProjectCode { get; set; }
    [IgnoreUpdate]
    public int? NewProjectCode { get; set; }
    public int? OldEmployeeGradeCode { get; set; }
    public int? NewEmployeeGradeCode { get; set; }
    [IgnoreUpdate]
    public int? ChangeTypeCode { get; set; }
    /// <summary>
    /// Location and departmental approval each keep a progress number beside a nullable bool, so
    /// each approval can be null, true or false.
    /// </summary>
    [IgnoreUpdate]
    public int? LocationApprovedProgressNumber { get; set; }
    [IgnoreUpdate]
    public bool? LocationApproved { get; set; }
    [IgnoreUpdate]
    public int? DepartmentalProgressNumber { get; set; }
    [IgnoreUpdate]
    public bool? DepartmentalApproved { get; set; }
    [IgnoreUpdate]
    public bool? SalaryApproved { get; set; }
    [IgnoreUpdate]
    public double? IndemnityAmount { get; set; }
    [IgnoreUpdate]
    public double? VacationsAmount { get; set; }
    /// <summary>
    /// Because Audit is required, initializers must set it, while SalaryDetailOlds starts as an
    /// empty list and can be added to at once.
    /// </summary>
    public virtual required CreateModify Audit { get; set; }
    public virtual ICollection<SalaryDetailOld> SalaryDetailOlds { get; set; } = new List<SalaryDetailOld>();
    public virtual Employee EmployeeCodeNavigation { get; set; }
    public virtual PromotionReason PromotionReasonCodeNavigation { get; set; }
    /// <summary>
    /// Each Old/New navigation pair targets the same type; for example, OldLocationCodeNavigation
    /// and NewLocationCodeNavigation both point at Location and match OldLocation and NewLocation.
    /// </summary>
    public virtual Guest OldGuestCodeNavigation { get; set; }
    public virtual Section OldSectionCodeNavigation { get; set; }
    public virtual Position OldPositionCodeNavigation { get; set; }
    public virtual Level OldLevelCodeNavigation { get; set; }
    public virtual Location OldLocationCodeNavigation { get; set; }
    public virtual Location NewLocationCodeNavigation { get; set; }
    public virtual Guest NewGuestCodeNavigation { get; set; }
    public virtual Section NewSectionCodeNavigation { get; set; }
    public virtual Position NewPositionCodeNavigation { get; set; }
    public virtual Level NewLevelCodeNavigation { get; set; }
    public virtual EmployeeGrade OldEmployeeGradeCodeNavigation { get; set; }
    public virtual EmployeeGrade NewEmployeeGradeCodeNavigation { get; set; }
  }
}

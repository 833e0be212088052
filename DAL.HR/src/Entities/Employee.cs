/*
 * Holds one employee record as a plain data class with no behaviour. Scalar properties cover
 * identity, organisation placement, contract dates, pay, tax, insurance, contact and resignation
 * data, and virtual navigation members after them link the record to related lists and single
 * lookup objects. Many scalar properties carry IgnoreUpdateAttribute and the rest do not; the
 * class only carries these marks and never reads them. Collection navigations start as empty
 * lists, so a new instance can be iterated or appended to straight away, while single-object
 * navigations and nullable scalars start null.
 */
using DAL.HR.Entities.Chat;
using SharedKernel.Global.Entities;
using SharedKernel.HR.Helper;
using System;
using System.Collections.Generic;

namespace DAL.HR.Entities
{
    /// <summary>
    /// Every member has a public getter and setter and nothing checks the values, so ranges,
    /// required fields and consistency between related properties depend entirely on the code that
    /// fills an instance.
    /// </summary>
    public class Employee
    {
        /// <summary>
        /// EmployeeCode and FileNumber are non-nullable ints, so an instance built without setting
        /// them reads 0 rather than null, unlike most numeric properties here, which are nullable.
        /// </summary>
        public int EmployeeCode { get; set; }
        public int FileNumber { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Sex is a bool?, so it has three states: null when never set, true and false; nothing in
        /// the class says which person category each bool value stands for.
        /// </summary>
        public bool? Sex { get; set; }
        /// <summary>
        /// Each Gregorian DateTime? here has a separate Hijri string beside it
        /// (BirthDate/BirthDateHijri, HiringDate/HiringDateHijri, ContractDate/ContractDateHijri
        /// and others further down), and nothing links the two, so setting one leaves the other
        /// unchanged; code that edits a date must update its Hijri partner itself to keep them
        /// matching.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string BirthDateHijri { get; set; }
        /// <summary>
        /// IgnoreUpdateAttribute applies only to the one property directly below it, so each marked
        /// property needs its own attribute line; removing a line unmarks only that property.
        /// </summary>
        [IgnoreUpdateAttribute]
        public int? BirthCityCode { get; set; }
        [IgnoreUpdateAttribute]
        public string BirthDestination { get; set; }
        [IgnoreUpdateAttribute]
        public string BirthDestinationArabic { get; set; }
        /// <summary>
        /// LocationCode, LevelCode and the other byte? codes can hold only null or 0 to 255, so a
        /// lookup code above 255 cannot be stored in them without changing the type.
        /// </summary>
        public byte? LocationCode { get; set; }
        /// <summary>
        /// DivisionCode, DepartmentCode, SectionCode and PositionCode are strings, unlike the byte
        /// LocationCode and LevelCode, so null and an empty string are two distinct states for
        /// them.
        /// </summary>
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public byte? LevelCode { get; set; }
        [IgnoreUpdateAttribute]
        public double? LokerNumber { get; set; }
        [IgnoreUpdateAttribute]
        public byte? IDTypeCode { get; set; }
        [IgnoreUpdateAttribute]
        public string IdIssueFrom { get; set; }
        [IgnoreUpdateAttribute]
        public string IdIssueFromArabic { get; set; }
        [IgnoreUpdateAttribute]
        public string IdNumber { get; set; }
        [IgnoreUpdateAttribute]
        public string IDpolice_station { get; set; }
        [IgnoreUpdateAttribute]
        public int? IdCityCode { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? IdIssueDate { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? IdExpireDate { get; set; }
        [IgnoreUpdateAttribute]
        public string Blood { get; set; }
        [IgnoreUpdateAttribute]
        public byte? Children_Number { get; set; }
        /// <summary>
        /// ContractCode and the contract, hiring and probation dates below are not marked with
        /// IgnoreUpdateAttribute, while the identity document fields above and ExperienceDate and
        /// later dates are, so adding or removing a mark changes which group a field falls into.
        /// </summary>
        public byte? ContractCode { get; set; }
        public DateTime? HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public DateTime? ContractDate { get; set; }
        public string ContractDateHijri { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public string ContractExpireDateHijri { get; set; }
        public DateTime? ProbationDate { get; set; }
        public string ProbationDateHijri { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? ExperienceDate { get; set; }
        [IgnoreUpdateAttribute]
        public string ExperienceDateHijri { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? NextWageReviewDate { get; set; }
        /// <summary>
        /// LastWage is a DateTime?, not an amount, and has its own Hijri string LastWageHijri
        /// beside it.
        /// </summary>
        [IgnoreUpdateAttribute]
        public DateTime? LastWage { get; set; }
        [IgnoreUpdateAttribute]
        public string LastWageHijri { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? ChainDate { get; set; }
        public byte? InsuranceCode { get; set; }
        [IgnoreUpdateAttribute]
        public double? InsuranceNumber { get; set; }
        [IgnoreUpdateAttribute]
        public string InsureDateHijri { get; set; }
        [IgnoreUpdateAttribute]
        public byte? ReligionCode { get; set; }
        public byte? NationalityCode { get; set; }
        /// <summary>
        /// TotalSalary is an unmarked double?, while BasicSalary, Cola, Otherallowance and other
        /// pay parts further down are marked; nothing in this class derives TotalSalary from those
        /// parts, so it can differ from their sum unless the code setting them keeps them in line.
        /// </summary>
        public double? TotalSalary { get; set; }
        public byte? MaritalCode { get; set; }
        [IgnoreUpdateAttribute]
        public byte? RestaurantCode { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public byte? CurrencyCode { get; set; }
        [IgnoreUpdateAttribute]
        public double? TempValue { get; set; }
        public bool? New { get; set; }
        [IgnoreUpdateAttribute]
        public byte? ResignationCode { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? ResignationDate { get; set; }
        [IgnoreUpdateAttribute]
        public string ResignationDateHijri { get; set; }
        [IgnoreUpdateAttribute]
        public bool? Hirable { get; set; }
        [IgnoreUpdateAttribute]
        public string ResignationComment { get; set; }
        [IgnoreUpdateAttribute]
        public byte? BankCode { get; set; }
        [IgnoreUpdateAttribute]
        public string BankAccountNumber { get; set; }
        [IgnoreUpdateAttribute]
        public string MedicalId { get; set; }
        /// <summary>
        /// Active is a byte? rather than a bool?, so it can hold up to 256 values plus null; the
        /// class gives no meaning to any particular number.
        /// </summary>
        public byte? Active { get; set; }
        public byte? GuestCode { get; set; }
        [IgnoreUpdateAttribute]
        public int? CityCode { get; set; }
        [IgnoreUpdateAttribute]
        public string EngFullAddress { get; set; }
        [IgnoreUpdateAttribute]
        public string ArabicFullAddress { get; set; }
        [IgnoreUpdateAttribute]
        public string OldFullAddress { get; set; }
        [IgnoreUpdateAttribute]
        public string Area { get; set; }
        [IgnoreUpdateAttribute]
        public string Police_Station { get; set; }
        [IgnoreUpdateAttribute]
        public string EngArea { get; set; }
        [IgnoreUpdateAttribute]
        public string EngPolice_Station { get; set; }
        [IgnoreUpdateAttribute]
        public double? Minimum12 { get; set; }
        [IgnoreUpdateAttribute]
        public double? FixedServeCharge { get; set; }
        [IgnoreUpdateAttribute]
        public string MotherName { get; set; }
        [IgnoreUpdateAttribute]
        public string Telephone { get; set; }
        [IgnoreUpdateAttribute]
        public string Mobile { get; set; }
        [IgnoreUpdateAttribute]
        public string EMail { get; set; }
        [IgnoreUpdateAttribute]
        public double? CurrPercent { get; set; }
        [IgnoreUpdateAttribute]
        public bool? Hidden { get; set; }
        [IgnoreUpdateAttribute]
        public bool? Transfer { get; set; }
        [IgnoreUpdateAttribute]
        public byte? VacationCalcCode { get; set; }
        [IgnoreUpdateAttribute]
        public double? DayRate { get; set; }
        [IgnoreUpdateAttribute]
        public string AccountCode { get; set; }
        [IgnoreUpdateAttribute]
        public string CostCenter { get; set; }
        [IgnoreUpdateAttribute]
        public string AccountHours { get; set; }
        [IgnoreUpdateAttribute]
        public double? OldSalary { get; set; }
        [IgnoreUpdateAttribute]
        public string RoomNumber { get; set; }
        [IgnoreUpdateAttribute]
        public bool? RetestMedical { get; set; }
        [IgnoreUpdateAttribute]
        public double? Liveinsurance { get; set; }
        [IgnoreUpdateAttribute]
        public double? BasicSalary { get; set; }
        [IgnoreUpdateAttribute]
        public double? AutoGrossUpTo { get; set; }
        [IgnoreUpdateAttribute]
        public double? ServiceFixedFactor { get; set; }
        [IgnoreUpdateAttribute]
        public double? Cola { get; set; }
        [IgnoreUpdateAttribute]
        public double? Otherallowance { get; set; }
        [IgnoreUpdateAttribute]
        public bool? StopPayment { get; set; }
        [IgnoreUpdateAttribute]
        public bool? NotApplicableToHolidayAllowance { get; set; }
        [IgnoreUpdateAttribute]
        public bool? TaskForce { get; set; }
        [IgnoreUpdateAttribute]
        public double? ExSalary { get; set; }
        /// <summary>
        /// Security is an unmarked byte?, placed among marked pay flags, so it falls outside the
        /// IgnoreUpdateAttribute group that surrounds it.
        /// </summary>
        public byte? Security { get; set; }
        [IgnoreUpdateAttribute]
        public bool? ColleagueBox { get; set; }
        [IgnoreUpdateAttribute]
        public string StopSalaryReason { get; set; }
        [IgnoreUpdateAttribute]
        public bool? NotApplicableToTransportationAllowance { get; set; }
        [IgnoreUpdateAttribute]
        public bool? StopSalary { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? ResignationPostingDate { get; set; }
        [IgnoreUpdateAttribute]
        public string ResignationPostingDateHijri { get; set; }
        [IgnoreUpdateAttribute]
        public bool? NoTaxAbsolution { get; set; }
        [IgnoreUpdateAttribute]
        public bool? NoTaxes { get; set; }
        [IgnoreUpdateAttribute]
        public bool? OutofattendanceMachine { get; set; }
        [IgnoreUpdateAttribute]
        public bool? NoGrossForTaxes { get; set; }
        [IgnoreUpdateAttribute]
        public bool? StopServiceCharge { get; set; }
        [IgnoreUpdateAttribute]
        public bool? NoGrossForinsurance { get; set; }
        [IgnoreUpdateAttribute]
        public bool? TaxsForNotResident { get; set; }
        [IgnoreUpdateAttribute]
        public int? PensionCode { get; set; }
        [IgnoreUpdateAttribute]
        public byte? GrossUpCode { get; set; }
        [IgnoreUpdateAttribute]
        public bool? StopPaymentThisMonthOnly { get; set; }
        /// <summary>
        /// SpecialID is an unmarked string, while the neighbouring payment and time-rule fields are
        /// marked.
        /// </summary>
        public string SpecialID { get; set; }
        [IgnoreUpdateAttribute]
        public int? TimeRuleCode { get; set; }
        public byte? EmployeeType { get; set; }
        [IgnoreUpdateAttribute]
        public double? WorkHoures { get; set; }
        [IgnoreUpdateAttribute]
        public double? SickOld { get; set; }
        [IgnoreUpdateAttribute]
        public int? TaxTypeCode { get; set; }
        [IgnoreUpdateAttribute]
        public int? HRStatusCode { get; set; }
        [IgnoreUpdateAttribute]
        public int? PayStatusCode { get; set; }
        [IgnoreUpdateAttribute]
        public bool? KeepHimActiveForOneMonth { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? PostingRecordDate { get; set; }
        [IgnoreUpdateAttribute]
        public double? LastMyoffsetBoll { get; set; }
        /// <summary>
        /// EmployeeGradeCode is an unmarked int?, and the EmployeeGradeCodeNavigation object
        /// further down is a separate property, so setting one does not change the other.
        /// </summary>
        public int? EmployeeGradeCode { get; set; }
        [IgnoreUpdateAttribute]
        public int? ProjectCode { get; set; }
        [IgnoreUpdateAttribute]
        public int? OrganizationStructureCode { get; set; }
        [IgnoreUpdateAttribute]
        public string Org4Code { get; set; }
        [IgnoreUpdateAttribute]
        public string Org5Code { get; set; }
        [IgnoreUpdateAttribute]
        public string Org6Code { get; set; }
        [IgnoreUpdateAttribute]
        public string Org7Code { get; set; }
        [IgnoreUpdateAttribute]
        public string Org8Code { get; set; }
        [IgnoreUpdateAttribute]
        public string Org9Code { get; set; }
        [IgnoreUpdateAttribute]
        public DateTime? MDT { get; set; }
        [IgnoreUpdateAttribute]
        public double? AttendWorkingHours { get; set; }
        /// <summary>
        /// IsInternalTrainer is a plain bool, so unlike the other flags it cannot be null and reads
        /// false when never set.
        /// </summary>
        [IgnoreUpdateAttribute]
        public bool IsInternalTrainer { get; set; }
        [IgnoreUpdateAttribute]
        public string ShortName { get; set; }
        [IgnoreUpdateAttribute]
        public string ShortNameAr { get; set; }
        public string EmployeeGuide { get; set; }
        [IgnoreUpdateAttribute]
        public int? WorkQuitTypeCode { get; set; }
        /// <summary>
        /// Audit groups the creation and modification data in one CreateModify object from
        /// SharedKernel.Global.Entities, whereas EmployeeGroup keeps those fields inline; Audit
        /// starts null until it is assigned.
        /// </summary>
        public virtual CreateModify Audit { get; set; }
        /// <summary>
        /// Collection navigations are virtual, so a derived class may override them, and each
        /// starts as an empty List, so a newly built Employee returns an empty collection rather
        /// than null unless a caller assigns null.
        /// </summary>
        public virtual ICollection<SalaryDetail> SalaryDetails { get; set; } = new List<SalaryDetail>();
        public virtual ICollection<Penalties> Penalties { get; set; } = new List<Penalties>();
        public virtual ICollection<LeaveTransaction> LeaveTransactionNavigation { get; set; } = new List<LeaveTransaction>();
        public virtual ICollection<Keeping> KeepingNavigation { get; set; } = new List<Keeping>();
        /// <summary>
        /// Types from DAL.HR.Entities.Personal are written with their full namespace because the
        /// file imports only DAL.HR.Entities.Chat and the shared namespaces.
        /// </summary>
        public virtual ICollection<DAL.HR.Entities.Personal.ChangeMaritalStatus> ChangeMaritalStatusNavigation { get; set; } = new List<DAL.HR.Entities.Personal.ChangeMaritalStatus>();
        public virtual ICollection<DAL.HR.Entities.Personal.WorkCube> WorkCubeNavigation { get; set; } = new List<DAL.HR.Entities.Personal.WorkCube>();
        public virtual ICollection<EmployeeResignationReason> EmployeeResignationReasonNavigation { get; set; } = new List<EmployeeResignationReason>();
        public virtual ICollection<Promotion> Promotions { get; set; } = new List<Promotion>();
        public virtual ICollection<HealthCard> HealthCards { get; set; } = new List<HealthCard>();
        public virtual ICollection<ContractsRenewal> ContractsRenewal { get; set; } = new List<ContractsRenewal>();
        public virtual ICollection<SalaryDetailOld> SalaryDetailOlds { get; set; } = new List<SalaryDetailOld>();
        public virtual ICollection<EmployeeHealthIDCard> EmployeeHealthIDCards { get; set; } = new List<EmployeeHealthIDCard>();
        public virtual ICollection<DAL.HR.Entities.Personal.MilitaryData> MilitaryData { get; set; } = new List<DAL.HR.Entities.Personal.MilitaryData>();
        public virtual ICollection<EmployeeCriminalInvestigation> EmployeeCriminalInvestigations { get; set; } = new List<EmployeeCriminalInvestigation>();
        /// <summary>
        /// Single-object navigations have no initialiser and start null, so reading a member such
        /// as LocationCodeNavigation's properties without a null check throws
        /// NullReferenceException when the related object was never assigned.
        /// </summary>
        public virtual EmployeesExtend EmployeesExtend { get; set; }
        public virtual Location LocationCodeNavigation { get; set; }
        public virtual Section SectionCodeNavigation { get; set; }
        public virtual Division DivisionCodeNavigation { get; set; }
        public virtual Department DepartmentCodeNavigation { get; set; }
        public virtual Position PositionCodeNavigation { get; set; }
        public virtual Level LevelCodeNavigation { get; set; }
        public virtual EmployeeGrade EmployeeGradeCodeNavigation { get; set; }
        public virtual MaritalStatus MaritalStatusCodeNavigation { get; set; }
        public virtual Currency CurrencyCodeNavigation { get; set; }
        public virtual Nationality NationalityCodeNavigation { get; set; }
        public virtual VacationCalculationMethods VacationCalculationMethodsCodeNavigation { get; set; }
        public virtual Contract ContractCodeNavigation { get; set; }
        public virtual GeneralType GeneralTypeCodeNavigation { get; set; }
        public virtual Guest GuestCodeNavigation { get; set; }
        public virtual WorkQuitTypes WorkQuitTypeCodeNavigation { get; set; }
        public virtual SocialInsurance SocialInsurance { get; set; }
        /// <summary>
        /// ChatRoomPartner1s and ChatRoomPartner2s are two separate ChatRoom collections, so
        /// finding every ChatRoom linked to this employee means reading both; a room present in
        /// both lists appears twice unless the results are de-duplicated.
        /// </summary>
        public virtual ICollection<DAL.HR.Entities.Chat.ChatRoom> ChatRoomPartner1s { get; set; } = new List<DAL.HR.Entities.Chat.ChatRoom>();
        public virtual ICollection<DAL.HR.Entities.Chat.ChatRoom> ChatRoomPartner2s { get; set; } = new List<DAL.HR.Entities.Chat.ChatRoom>();
        /// <summary>
        /// ChatRoomMessageSenders holds ChatRoomMessage items and starts as an empty List like the
        /// other collections.
        /// </summary>
        public virtual ICollection<DAL.HR.Entities.Chat.ChatRoomMessage> ChatRoomMessageSenders { get; set; } = new List<DAL.HR.Entities.Chat.ChatRoomMessage>();
    }
}

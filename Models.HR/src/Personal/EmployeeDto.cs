/*
 * Carries one employee as a long run of mostly nullable scalar fields, plus nullable references to
 * related records such as division, department, position and currency. The division and department
 * references use those records' list shapes, which have no navigation of their own, so an employee
 * graph does not loop back through those two. Salary details, keeping records and resignation
 * reasons hang off the employee as collections that start empty. A smaller class carries only the
 * salary details and insurance code, under the same names and types as on the employee.
 */
using Models.HR.BasicData.HumanResource;
using Models.HR.BasicData.Payroll;
using Models.HR.BasicData.Personal;

namespace Models.HR.Personal
{
    public class EmployeeDto
    {
        /// <summary>
        /// EmployeeCode is nullable but FileNumber is a plain int, so an unset file number reads as
        /// 0 and cannot be told apart from an explicit 0.
        /// </summary>
        public int? EmployeeCode { get; set; }
        public int FileNumber { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public bool? Sex { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// This and several other string fields are non-nullable yet have no initializer, so they
        /// hold null on a new instance until assigned.
        /// </summary>
        public string BirthDateHijri { get; set; }
        public int? BirthCityCode { get; set; }
        public string? BirthDestination { get; set; }
        public string BirthDestinationArabic { get; set; }
        /// <summary>
        /// byte? codes hold 0 to 255 when set. Assigning a larger int needs an explicit cast, and
        /// in an unchecked context 256 wraps to 0.
        /// </summary>
        public byte? LocationCode { get; set; }
        public string? DivisionCode { get; set; }
        public string? DepartmentCode { get; set; }
        public string? SectionCode { get; set; }
        public string? PositionCode { get; set; }
        public byte? LevelCode { get; set; }
        public double? LokerNumber { get; set; }
        public byte? IDTypeCode { get; set; }
        public string? IdIssueFrom { get; set; }
        public string IdIssueFromArabic { get; set; }
        public string? IdNumber { get; set; }
        public string? IDpolice_station { get; set; }
        public int? IdCityCode { get; set; }
        public DateTime? IdIssueDate { get; set; }
        public DateTime? IdExpireDate { get; set; }
        public string? Blood { get; set; }
        public byte? Children_Number { get; set; }
        public byte? ContractCode { get; set; }
        /// <summary>
        /// Each DateTime? date here is paired by name with a separate string field. Nothing in the
        /// class keeps the two in step, so whoever sets one must set the other.
        /// </summary>
        public DateTime? HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public DateTime? ContractDate { get; set; }
        public string ContractDateHijri { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public string ContractExpireDateHijri { get; set; }
        public DateTime? ProbationDate { get; set; }
        public string ProbationDateHijri { get; set; }
        public DateTime? ExperienceDate { get; set; }
        public string ExperienceDateHijri { get; set; }
        public DateTime? NextWageReviewDate { get; set; }
        public DateTime? LastWage { get; set; }
        public string LastWageHijri { get; set; }
        public DateTime? ChainDate { get; set; }
        public byte? InsuranceCode { get; set; }
        public double? InsuranceNumber { get; set; }
        public string? InsureDateHijri { get; set; }
        public byte? ReligionCode { get; set; }
        public byte? NationalityCode { get; set; }
        public double? TotalSalary { get; set; }
        public byte? MaritalCode { get; set; }
        public byte? RestaurantCode { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public byte? CurrencyCode { get; set; }
        public double? TempValue { get; set; }
        public bool? New { get; set; }
        public byte? ResignationCode { get; set; }
        public DateTime? ResignationDate { get; set; }
        public string? ResignationDateHijri { get; set; }
        public bool? Hirable { get; set; }
        public string? ResignationComment { get; set; }
        public byte? BankCode { get; set; }
        public string? BankAccountNumber { get; set; }
        public string? MedicalId { get; set; }
        /// <summary>
        /// Active is a byte rather than a bool, so it can hold any value from 0 to 255, not just
        /// two states.
        /// </summary>
        public byte? Active { get; set; }
        public byte? GuestCode { get; set; }
        public int? CityCode { get; set; }
        public string? EngFullAddress { get; set; }
        public string? ArabicFullAddress { get; set; }
        public string? OldFullAddress { get; set; }
        public string? Area { get; set; }
        public string? Police_Station { get; set; }
        public string? EngArea { get; set; }
        public string? EngPolice_Station { get; set; }
        public double? Minimum12 { get; set; }
        public double? FixedServeCharge { get; set; }
        public string? MotherName { get; set; }
        public string? Telephone { get; set; }
        public string? Mobile { get; set; }
        public string? EMail { get; set; }
        public double? CurrPercent { get; set; }
        public bool? Hidden { get; set; }
        public bool? Transfer { get; set; }
        public byte? VacationCalcCode { get; set; }
        public double? DayRate { get; set; }
        public string AccountCode { get; set; }
        public string CostCenter { get; set; }
        public string AccountHours { get; set; }
        public double? OldSalary { get; set; }
        public string RoomNumber { get; set; }
        public bool? RetestMedical { get; set; }
        public double? Liveinsurance { get; set; }
        public double? BasicSalary { get; set; }
        public double? AutoGrossUpTo { get; set; }
        public double? ServiceFixedFactor { get; set; }
        public double? Cola { get; set; }
        public double? Otherallowance { get; set; }
        /// <summary>
        /// StopPayment, StopSalary and StopPaymentThisMonthOnly are separate bool? flags. Each can
        /// be true, false or null on its own, so a reader must decide how to treat null rather than
        /// assume it means false.
        /// </summary>
        public bool? StopPayment { get; set; }
        public bool? NotApplicableToHolidayAllowance { get; set; }
        public bool? TaskForce { get; set; }
        public double? ExSalary { get; set; }
        public byte? Security { get; set; }
        public bool? ColleagueBox { get; set; }
        public string? StopSalaryReason { get; set; }
        public bool? NotApplicableToTransportationAllowance { get; set; }
        public bool? StopSalary { get; set; }
        public DateTime? ResignationPostingDate { get; set; }
        public string ResignationPostingDateHijri { get; set; }
        public bool? NoTaxAbsolution { get; set; }
        public bool? NoTaxes { get; set; }
        public bool? OutofattendanceMachine { get; set; }
        public bool? NoGrossForTaxes { get; set; }
        public bool? StopServiceCharge { get; set; }
        public bool? NoGrossForinsurance { get; set; }
        public bool? TaxsForNotResident { get; set; }
        public int? PensionCode { get; set; }
        public byte? GrossUpCode { get; set; }
        public bool? StopPaymentThisMonthOnly { get; set; }
        public string? SpecialID { get; set; }
        public int? TimeRuleCode { get; set; }
        public byte? EmployeeType { get; set; }
        public double? WorkHoures { get; set; }
        public double? SickOld { get; set; }
        public int? TaxTypeCode { get; set; }
        public int? HRStatusCode { get; set; }
        public int? PayStatusCode { get; set; }
        public bool? KeepHimActiveForOneMonth { get; set; }
        public DateTime? PostingRecordDate { get; set; }
        public double? LastMyoffsetBoll { get; set; }
        public int? EmployeeGradeCode { get; set; }
        public int? ProjectCode { get; set; }
        public int? OrganizationStructureCode { get; set; }
        /// <summary>
        /// Org4Code through Org9Code are six independent nullable strings with no link to
        /// OrganizationStructureCode inside this class.
        /// </summary>
        public string? Org4Code { get; set; }
        public string? Org5Code { get; set; }
        public string? Org6Code { get; set; }
        public string? Org7Code { get; set; }
        public string? Org8Code { get; set; }
        public string? Org9Code { get; set; }
        public DateTime? MDT { get; set; }
        public double? AttendWorkingHours { get; set; }
        /// <summary>
        /// Non-nullable, so this flag defaults to false, unlike the bool? flags above it.
        /// </summary>
        public bool IsInternalTrainer { get; set; }
        public string ShortName { get; set; }
        public string ShortNameAr { get; set; }
        public string EmployeeGuide { get; set; }
        public string UserImage { get; set; }
        public int? WorkQuitTypeCode { get; set; }

        // Navigation Properties
        public EmployeesExtendDto? EmployeesExtend { get; set; }
        public LocationListDto? LocationCodeNavigation { get; set; }
        public SectionListDto? SectionCodeNavigation { get; set; }
        /// <summary>
        /// Division and department use their list shapes, so these nested objects carry only flat
        /// fields and no lists back to employees.
        /// </summary>
        public DivisionListDto? DivisionCodeNavigation { get; set; }
        public DepartmentListDto? DepartmentCodeNavigation { get; set; }
        public PositionListDto? PositionCodeNavigation { get; set; }
        public LevelListDto? LevelCodeNavigation { get; set; }
        public EmployeeGradeListDto? EmployeeGradeCodeNavigation { get; set; }
        public MaritalStatusListDto? MaritalStatusCodeNavigation { get; set; }
        public CurrencyListDto? CurrencyCodeNavigation { get; set; }
        public NationalityListDto? NationalityCodeNavigation { get; set; }
        public VacationCalculationMethodsListDto? VacationCalculationMethodsCodeNavigation { get; set; }
        public ContractListDto? ContractCodeNavigation { get; set; }
        public GeneralTypeListDto? GeneralTypeCodeNavigation { get; set; }
        public GuestListDto? GuestCodeNavigation { get; set; }
        public SocialInsuranceDto? SocialInsurance { get; set; }
        /// <summary>
        /// A non-nullable list that starts empty, so callers can add to it without a null check.
        /// </summary>
        public List<SalaryDetailDto> SalaryDetails { get; set; } = new List<SalaryDetailDto>();
        /// <summary>
        /// These two are declared nullable but start as empty lists. A new instance is non-null
        /// here, but a caller may still assign null, so readers should check for it.
        /// </summary>
        public virtual ICollection<KeepingDto>? KeepingNavigation { get; set; } = new List<KeepingDto>();
        public virtual ICollection<EmployeeResignationReasonDto>? EmployeeResignationReasonNavigation { get; set; } = new List<EmployeeResignationReasonDto>();



    }

    /// <summary>
    /// Assigning an employee's SalaryDetails list here shares that same list object rather than
    /// copying its items, so an addition made through one is seen through the other.
    /// </summary>
    public class EmployeeSocialInsuranceCalcDto
    {
        public List<SalaryDetailDto> SalaryDetails { get; set; } = new List<SalaryDetailDto>();
        /// <summary>
        /// byte?, like the employee's InsuranceCode, so null means no code was set.
        /// </summary>
        public byte? InsuranceCode { get; set; }
    }
}

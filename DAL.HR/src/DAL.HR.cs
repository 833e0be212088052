/*
 * Declares the enums and repository contracts of an HR data-access layer. The enums give fixed
 * numeric codes for an admin user, bank file kinds, pay effects, screen privileges, insurability
 * and salary parts. IUnitOfWork is the single handle through which callers reach stored data: it
 * exposes one repository per entity set, the shared closing-period and configuration helpers, a
 * settable LogData value and a Commit method returning an int. The generic contracts split access
 * into read-only sets keyed by int and read-write sets keyed by a chosen id type, with specialised
 * contracts for employees, penalties and chat rooms. No member here has a body.
 */
using DAL.HR.Entities;
using DAL.HR.Entities.Chat;
using DAL.HR.Entities.Personal;
using DAL.HR.IRepositories;
using DAL.HR.IRepositories.Chat;
using DAL.HR.IRepositories.Personal;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DAL.HR
{
    /// <summary>
    /// Has one member with the explicit value 1, so a cast to int gives 1 and a user id of 1
    /// converts to this member.
    /// </summary>
    public enum AdminUserId
    {
        DALTATO = 1,
    }
    /// <summary>
    /// The explicit value keeps the stored number stable if members are added or reordered;
    /// default(BankFileType) is 0, which matches no named member.
    /// </summary>
    public enum BankFileType
    {
        Salary = 1,
    }
    /// <summary>
    /// The two values are opposite signs rather than flags, so the cast value can act as a
    /// multiplier, e.g. an amount of 500 times (int)Deduction gives -500 and times (int)Income
    /// gives 500.
    /// </summary>
    public enum EffectType
    {
        Deduction = -1,
        Income = 1,
    }
    /// <summary>
    /// Privilege codes mostly come in runs of View, Add, Edit, Delete and Save on consecutive
    /// numbers, and members are not listed in numeric order. Persisted checks depend on these exact
    /// numbers, so renumbering a member changes which stored privilege it matches.
    /// </summary>
    public enum HRPrivileges
    {
        /// <summary>
        /// The delegation run spans 4002 to 4006; 4007 is not used here, and EmployeesView follows
        /// at 4008.
        /// </summary>
        EmployeeDelegationAdd = 4002,
        EmployeeDelegationEdit = 4003,
        EmployeeDelegationDelete = 4004,
        EmployeeDelegationSave = 4005,
        EmployeeDelegationView = 4006,
        EmployeesView = 4008,
        AddEmployeeImage = 4009,
        AppointEmployeeInternalTrainer = 4023,
        /// <summary>
        /// The employee-group and employee-update codes sit in the separate 2227 to 2236 band, and
        /// 2233 is not assigned by any member here.
        /// </summary>
        EmployeeGroupView = 2227,
        EmployeeGroupAdd = 2228,
        EmployeeGroupEdit = 2229,
        EmployeeGroupDelete = 2230,
        EmployeeGroupSave = 2231,
        EmployeesFromAddGroup = 2232,
        /// <summary>
        /// These three codes form a run of three without Add, Edit or Delete members.
        /// </summary>
        UpdateEmployeeData = 2234,
        ViewUpdateEmployeeData = 2235,
        SaveUpdateEmployeeData = 2236,
        ReligionView = 4011,
        ReligionAdd = 4012,
        ReligionEdit = 4013,
        ReligionDelete = 4014,
        ReligionSave = 4015,
        HolidaysMapView = 4018,
        HolidaysMapAdd = 4019,
        HolidaysMapEdit = 4020,
        HolidaysMapDelete = 4021,
        HolidaysMapSave = 4022,
        GuestView = 4025,
        GuestAdd = 4026,
        GuestEdit = 4027,
        GuestDelete = 4028,
        GuestSave = 4029,
        PenaltyCategoriesView = 4031,
        PenaltyCategoriesAdd = 4032,
        PenaltyCategoriesEdit = 4033,
        PenaltyCategoriesDelete = 4034,
        PenaltyCategoriesSave = 4035,
        PenaltiesListView = 4037,
        PenaltiesListAdd = 4038,
        PenaltiesListEdit = 4039,
        PenaltiesListDelete = 4040,
        PenaltiesListSave = 4041,
        BusDirectionsView = 4043,
        BusDirectionsAdd = 4044,
        BusDirectionsEdit = 4045,
        BusDirectionsDelete = 4046,
        BusDirectionsSave = 4047,
        CitiesView = 4049,
        CitiesAdd = 4050,
        CitiesEdit = 4051,
        CitiesDelete = 4052,
        CitiesSave = 4053,
        ContractGroupView = 4055,
        ContractGroupAdd = 4056,
        ContractGroupEdit = 4057,
        ContractGroupDelete = 4058,
        ContractGroupSave = 4059,
        ContractView = 4061,
        ContractAdd = 4062,
        ContractEdit = 4063,
        ContractDelete = 4064,
        ContractSave = 4065,
        /// <summary>
        /// HealthIDType is numbered 4189 to 4193 although it is listed among codes in the 4060 to
        /// 4080 range; look up a code by name, not by its place in the list.
        /// </summary>
        HealthIDTypeView = 4189,
        HealthIDTypeAdd = 4190,
        HealthIDTypeEdit = 4191,
        HealthIDTypeDelete = 4192,
        HealthIDTypeSave = 4193,
        InsurerTypeView = 4073,
        InsurerTypeAdd = 4074,
        InsurerTypeEdit = 4075,
        InsurerTypeDelete = 4076,
        InsurerTypeSave = 4077,
        HealthInsuranceTypeView = 4079,
        HealthInsuranceTypeAdd = 4080,
        HealthInsuranceTypeEdit = 4081,
        HealthInsuranceTypeDelete = 4082,
        HealthInsuranceTypeSave = 4083,
        DocumentsTypesView = 4085,
        DocumentsTypesAdd = 4086,
        DocumentsTypesEdit = 4087,
        DocumentsTypesDelete = 4088,
        DocumentsTypesSave = 4089,
        InvestigationRelatedTypeView = 4091,
        InvestigationRelatedTypeAdd = 4092,
        InvestigationRelatedTypeEdit = 4093,
        InvestigationRelatedTypeDelete = 4094,
        InvestigationRelatedTypeSave = 4095,
        MilitaryView = 4103,
        MilitaryAdd = 4104,
        MilitaryEdit = 4105,
        MilitaryDelete = 4106,
        MilitarySave = 4107,
        /// <summary>
        /// PromotionReason is listed after Military but numbered lower, 4097 to 4101 against 4103
        /// to 4107.
        /// </summary>
        PromotionReasonView = 4097,
        PromotionReasonAdd = 4098,
        PromotionReasonEdit = 4099,
        PromotionReasonDelete = 4100,
        PromotionReasonSave = 4101,
        NationalityView = 4109,
        NationalityAdd = 4110,
        NationalityEdit = 4111,
        NationalityDelete = 4112,
        NationalitySave = 4113,
        RestaurantView = 4115,
        RestaurantAdd = 4116,
        RestaurantEdit = 4117,
        RestaurantDelete = 4118,
        RestaurantSave = 4119,
        WorkQuitTypesView = 4127,
        WorkQuitTypesAdd = 4128,
        WorkQuitTypesEdit = 4129,
        WorkQuitTypesDelete = 4130,
        WorkQuitTypesSave = 4131,
        RelativeTypesView = 4133,
        RelativeTypesAdd = 4134,
        RelativeTypesEdit = 4135,
        RelativeTypesDelete = 4136,
        RelativeTypesSave = 4137,
        MedicalTypeView = 4121,
        MedicalTypeAdd = 4122,
        MedicalTypeEdit = 4123,
        MedicalTypeDelete = 4124,
        MedicalTypeSave = 4125,
        FineSpecializationView = 4183,
        FineSpecializationAdd = 4184,
        FineSpecializationEdit = 4185,
        FineSpecializationDelete = 4186,
        FineSpecializationSave = 4187,
        FacultyView = 4139,
        FacultyAdd = 4140,
        FacultyEdit = 4141,
        FacultyDelete = 4142,
        FacultySave = 4143,
        LanguagesView = 4153,
        LanguagesAdd = 4154,
        LanguagesEdit = 4155,
        LanguagesDelete = 4156,
        LanguagesSave = 4157,
        SpecializationsView = 4165,
        SpecializationsAdd = 4166,
        SpecializationsEdit = 4167,
        SpecializationsDelete = 4168,
        SpecializationsSave = 4169,
        UniversitiesView = 4171,
        UniversitiesAdd = 4172,
        UniversitiesEdit = 4173,
        UniversitiesDelete = 4174,
        UniversitiesSave = 4175,
        GradesView = 4177,
        GradesAdd = 4178,
        GradesEdit = 4179,
        GradesDelete = 4180,
        GradesSave = 4181,
        QualificationView = 4159,
        QualificationAdd = 4160,
        QualificationEdit = 4161,
        QualificationDelete = 4162,
        QualificationSave = 4163,
        VacationTypeView = 4195,
        VacationTypeAdd = 4196,
        VacationTypeEdit = 4197,
        VacationTypeDelete = 4198,
        VacationTypeSave = 4199,
        InsuranceTypeView = 4307,
        InsuranceTypeAdd = 4308,
        InsuranceTypeEdit = 4309,
        InsuranceTypeDelete = 4310,
        InsuranceTypeSave = 4311,
        PromotionView = 4334,
        PromotionAdd = 4335,
        PromotionEdit = 4336,
        PromotionDelete = 4337,
        PromotionSave = 4338,
        ChangeDepartmentStatusView = 4370,
        ChangeDepartmentStatusAdd = 4371,
        ChangeDepartmentStatusEdit = 4372,
        ChangeDepartmentStatusDelete = 4373,
        ChangeDepartmentStatusSave = 4374,
        EmployeeHealthIDCardView = 4388,
        EmployeeHealthIDCardAdd = 4389,
        EmployeeHealthIDCardEdit = 4390,
        EmployeeHealthIDCardDelete = 4391,
        EmployeeHealthIDCardSave = 4392,
        EmployeeCriminalInvestigationView = 4402,
        EmployeeCriminalInvestigationAdd = 4403,
        EmployeeCriminalInvestigationEdit = 4404,
        EmployeeCriminalInvestigationDelete = 4405,
        EmployeeCriminalInvestigationSave = 4406,
        ContractsRenewalView = 4376,
        ContractsRenewalAdd = 4377,
        ContractsRenewalEdit = 4378,
        ContractsRenewalDelete = 4379,
        ContractsRenewalSave = 4380,
        /// <summary>
        /// These two codes are single privileges, not part of a five-step run.
        /// </summary>
        SelectAllContractDocumentationSave = 4393,
        SaveContractDocumentation = 4394,
        /// <summary>
        /// From here the salary-related runs use the 25000 band; each run covers base to base plus
        /// 4, and the next run starts at base plus 6, e.g. 25003 to 25007, then 25009.
        /// </summary>
        BankAccountTypeView = 25003,
        BankAccountTypeAdd = 25004,
        BankAccountTypeEdit = 25005,
        BankAccountTypeDelete = 25006,
        BankAccountTypeSave = 25007,
        BonusTypeView = 25009,
        BonusTypeAdd = 25010,
        BonusTypeEdit = 25011,
        BonusTypeDelete = 25012,
        BonusTypeSave = 25013,
        BonusGiftView = 25015,
        BonusGiftAdd = 25016,
        BonusGiftEdit = 25017,
        BonusGiftDelete = 25018,
        BonusGiftSave = 25019,
        InstallmentTypeView = 25021,
        InstallmentTypeAdd = 25022,
        InstallmentTypeEdit = 25023,
        InstallmentTypeDelete = 25024,
        InstallmentTypeSave = 25025,
        MaritalStatusView = 25027,
        MaritalStatusAdd = 25028,
        MaritalStatusEdit = 25029,
        MaritalStatusDelete = 25030,
        MaritalStatusSave = 25031,
        PayrollGroupView = 25033,
        PayrollGroupAdd = 25034,
        PayrollGroupEdit = 25035,
        PayrollGroupDelete = 25036,
        PayrollGroupSave = 25037,
        CurrencyView = 25039,
        CurrencyAdd = 25040,
        CurrencyEdit = 25041,
        CurrencyDelete = 25042,
        CurrencySave = 25043,
        PensionView = 25045,
        PensionAdd = 25046,
        PensionEdit = 25047,
        PensionDelete = 25048,
        PensionSave = 25049,
        TaxSheetView = 25051,
        TaxSheetAdd = 25052,
        TaxSheetEdit = 25053,
        TaxSheetDelete = 25054,
        TaxSheetSave = 25055,
        BankView = 25057,
        BankAdd = 25058,
        BankEdit = 25059,
        BankDelete = 25060,
        BankSave = 25061,
        /// <summary>
        /// Basis returns to the 4000 band at 4408 to 4412.
        /// </summary>
        BasisView = 4408,
        BasisAdd = 4409,
        BasisEdit = 4410,
        BasisDelete = 4411,
        BasisSave = 4412,
        VacationCalculationMethodsView = 4201,
        VacationCalculationMethodsAdd = 4202,
        VacationCalculationMethodsEdit = 4203,
        VacationCalculationMethodsDelete = 4204,
        VacationCalculationMethodsSave = 4205,
        PenaltiesView = 4313,
        PenaltiesAdd = 4314,
        PenaltiesEdit = 4315,
        PenaltiesDelete = 4316,
        PenaltiesSave = 4317,
        LeaveTransactionView = 4319,
        LeaveTransactionAdd = 4320,
        LeaveTransactionEdit = 4321,
        LeaveTransactionDelete = 4322,
        LeaveTransactionSave = 4323,
        EmployeeResignationView = 4328,
        EmployeeResignationAdd = 4329,
        EmployeeResignationEdit = 4330,
        /// <summary>
        /// Do not derive a code from its neighbour by arithmetic: in this run Delete is 4332 and
        /// Save is 4331, the reverse of the usual order.
        /// </summary>
        EmployeeResignationDelete = 4332,
        EmployeeResignationSave = 4331,
        KeepingTypeView = 4340,
        KeepingTypeAdd = 4341,
        KeepingTypeEdit = 4342,
        KeepingTypeDelete = 4343,
        KeepingTypeSave = 4344,
        ResignationReasonView = 4352,
        ResignationReasonAdd = 4353,
        ResignationReasonEdit = 4354,
        ResignationReasonDelete = 4355,
        ResignationReasonSave = 4356,
        KeepingView = 4346,
        KeepingAdd = 4347,
        KeepingEdit = 4348,
        KeepingDelete = 4349,
        KeepingSave = 4350,
        HealthCardView = 4358,
        HealthCardAdd = 4359,
        HealthCardEdit = 4360,
        HealthCardDelete = 4361,
        HealthCardSave = 4362,
        ChangeMaritalStatusView = 4364,
        ChangeMaritalStatusAdd = 4365,
        ChangeMaritalStatusEdit = 4366,
        ChangeMaritalStatusDelete = 4367,
        ChangeMaritalStatusSave = 4368,
        LaporOfficeReceiptView = 4382,
        LaporOfficeReceiptAdd = 4383,
        LaporOfficeReceiptEdit = 4384,
        LaporOfficeReceiptDelete = 4385,
        LaporOfficeReceiptSave = 4386,
        MilitaryDataView = 4396,
        MilitaryDataAdd = 4397,
        MilitaryDataEdit = 4398,
        MilitaryDataDelete = 4399,
        MilitaryDataSave = 4400,
        EmployeeGradeView = 4414,
        EmployeeGradeAdd = 4415,
        EmployeeGradeEdit = 4416,
        EmployeeGradeDelete = 4417,
        EmployeeGradeSave = 4418
    }
    /// <summary>
    /// Extends IDisposable, so an instance should be disposed by its user, for example with a using
    /// statement, once its repositories are no longer needed.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// Has a public setter, so callers can replace the value held by the unit of work.
        /// </summary>
        LogData LogData { get; set; }
        int Commit();

        #region Basis
        /// <summary>
        /// Basis uses the audit contract, while InsuranceType on the next line uses the plain
        /// generic contract with a byte key.
        /// </summary>
        IGenericAuditRepository<Basis, int> BasisRepository { get; }
        IGenericRepository<InsuranceType, byte> InsuranceTypeRepository { get; }
        #endregion

        #region Salary
        IGenericAuditRepository<BankAccountType, int> BankAccountTypeRepository { get; }

        IGenericAuditRepository<BonusType, int> BonusTypeRepository { get; }
        IGenericAuditRepository<BonusGift, int> BonusGiftRepository { get; }
        IGenericAuditRepository<InstallmentType, int> InstallmentTypeRepository { get; }
        /// <summary>
        /// A byte key limits ids to 0 through 255; the same bound applies to every repository keyed
        /// by byte in this interface.
        /// </summary>
        IGenericAuditRepository<MaritalStatus, byte> MaritalStatusRepository { get; }
        IGenericAuditRepository<PayrollGroup, int> PayrollGroupRepository { get; }
        IGenericAuditRepository<Currency, byte> CurrencyRepository { get; }
        IGenericAuditRepository<Pension, int> PensionRepository { get; }
        IGenericAuditRepository<TaxSheet, int> TaxSheetRepository { get; }
        IGenericAuditRepository<Bank, byte> BankRepository { get; }
        IGenericAuditRepository<BankFileDesign, int> BankFileDesignRepository { get; }
        /// <summary>
        /// Keyed by string, so GetById and Edit on this repository take a string id.
        /// </summary>
        IGenericAuditRepository<Account, string> AccountRepository { get; }
        IGenericAuditRepository<CalculateType, int> CalculateTypeRepository { get; }
        IGenericAuditRepository<SpecialRegister, byte> SpecialRegisterRepository { get; }
        IGenericAuditRepository<SystemPayment, byte> SystemPaymentRepository { get; }
        IGenericAuditRepository<TaxSheetBand, byte> TaxSheetBandRepository { get; }
        /// <summary>
        /// Keyed by string like AccountRepository.
        /// </summary>
        IGenericAuditRepository<TaxTotal2023, string> TaxTotal2023Repository { get; }
        /// <summary>
        /// Uses the plain generic contract with a string key.
        /// </summary>
        IGenericRepository<SocialInsuranceJob, string> SocialInsuranceJobRepository { get; }
        IGenericAuditRepository<EmployeeGrade, int> EmployeeGradeRepository { get; }
        #endregion

        #region Company
        IGenericAuditRepository<Religion, byte> ReligionRepository { get; }
        /// <summary>
        /// Keyed by long, the widest integer key type in this interface.
        /// </summary>
        IGenericAuditRepository<HolidaysMap, long> HolidaysMapRepository { get; }
        IGenericAuditRepository<Guest, byte> GuestRepository { get; }
        IGenericAuditRepository<PenaltyCategories, int> PenaltyCategoriesRepository { get; }
        /// <summary>
        /// A short key holds ids from -32768 to 32767.
        /// </summary>
        IGenericAuditRepository<PenaltiesList, short> PenaltiesListRepository { get; }
        IGenericAuditRepository<BusDirections, int> BusDirectionsRepository { get; }
        IGenericAuditRepository<Cities, int> CitiesRepository { get; }
        IGenericAuditRepository<GroupBusDirection, int> GroupBusDirectionRepository { get; }
        /// <summary>
        /// Plain generic contract rather than the audit contract, with an int key.
        /// </summary>
        IGenericRepository<CityAllowanceLevel, int> CityAllowanceLevelRepository { get; }
        /// <summary>
        /// The property name says ContractGroup but the entity it serves is SubContractGroups.
        /// </summary>
        IGenericAuditRepository<SubContractGroups, int> ContractGroupRepository { get; }
        IGenericAuditRepository<Contract, byte> ContractRepository { get; }
        IGenericAuditRepository<HealthIDType, int> HealthIDTypeRepository { get; }
        IGenericAuditRepository<Insurer, int> InsurerRepository { get; }
        IGenericAuditRepository<HealthInsuranceTypes, int> HealthInsuranceTypesRepository { get; }
        IGenericAuditRepository<DocumentsTypes, int> DocumentsTypesRepository { get; }
        IGenericRepository<HealthInsuranceFamily, int> HealthInsuranceFamilyRepository { get; }
        IGenericAuditRepository<InvestigationRelatedTypes, int> InvestigationRelatedTypesRepository { get; }
        IGenericAuditRepository<PromotionReason, byte> PromotionReasonRepository { get; }
        IGenericAuditRepository<Restaurant, int> RestaurantRepository { get; }
        IGenericAuditRepository<Military, byte> MilitaryRepository { get; }
        IGenericAuditRepository<Nationality, byte> NationalityRepository { get; }
        IGenericAuditRepository<MedicalType, int> MedicalTypeRepository { get; }
        IGenericAuditRepository<WorkQuitTypes, int> WorkQuitTypesRepository { get; }
        IGenericAuditRepository<RelativeTypes, int> RelativeTypesRepository { get; }
        IGenericAuditRepository<VacationType, byte> VacationTypeRepository { get; }
        IGenericAuditRepository<VacationCollectType, byte> VacationCollectTypeRepository { get; }
        IGenericAuditRepository<CentralVacationType, int> CentralVacationTypeRepository { get; }
        IGenericAuditRepository<DayRate, byte> DayRateRepository { get; }
        IGenericAuditRepository<GeneralTerminatedReason, int> GeneralTerminatedReasonRepository { get; }
        IGenericAuditRepository<KeepingType, int> KeepingTypeRepository { get; }
        /// <summary>
        /// Read-only contract: it offers lookups and queries but no Add, Edit or Remove.
        /// </summary>
        IGenericReadRepository<Budget> BudgetRepository { get; }
        IGenericAuditRepository<Faculty, short> FacultyRepository { get; }
        IGenericAuditRepository<FineSpecialization, int> FineSpecializationRepository { get; }
        IGenericAuditRepository<Language, int> LanguageRepository { get; }
        IGenericAuditRepository<Specialization, int> SpecializationRepository { get; }
        IGenericAuditRepository<University, int> UniversityRepository { get; }
        IGenericRepository<EducationType, int> EducationTypeRepository { get; }
        IGenericAuditRepository<Qualification, int> QualificationRepository { get; }
        IGenericAuditRepository<Grade, int> GradeRepository { get; }
        IGenericAuditRepository<TimeScheduleType, int> TimeScheduleTypeRepository { get; }
        IGenericAuditRepository<VacationCalculationMethods, byte> VacationCalculationMethodsRepository { get; }
        /// <summary>
        /// The annual-discount and detail sets of the vacation calculation methods use the plain
        /// generic contract, while the parent set on the line above uses the audit contract.
        /// </summary>
        IGenericRepository<VacationCalculationMethodsAnnualDiscount, int> VacationCalculationMethodsAnnualDiscountRepository { get; }
        IGenericRepository<VacationCalculationMethodsDetail, int> VacationCalculationMethodsDetailRepository { get; }
        #endregion

        #region Personal
        /// <summary>
        /// Employees go through a specialised repository rather than a generic one.
        /// </summary>
        IEmployeeRepo<Employee> EmployeeRepo { get; }
        /// <summary>
        /// The organisation sets from here to SecurityUserRepo are read-only and looked up by int
        /// id through IGenericReadRepository.
        /// </summary>
        IGenericReadRepository<Department> DepartmentRepository { get; }
        IGenericReadRepository<Division> DivisionRepository { get; }
        IGenericReadRepository<EmployeeGroup> EmployeeGroupRepository { get; }
        IGenericReadRepository<GeneralType> GeneralTypeRepository { get; }
        IGenericReadRepository<Level> LevelRepository { get; }
        IGenericReadRepository<Location> LocationRepository { get; }
        IGenericReadRepository<Position> PositionRepository { get; }
        IGenericReadRepository<Section> SectionRepository { get; }
        IGenericReadRepository<SecurityUserEmployee> SecurityUserEmployeeRepo { get; }
        /// <summary>
        /// The entity type is taken from SharedKernel.Global.Entities, given by its full name.
        /// </summary>
        IGenericReadRepository<SharedKernel.Global.Entities.SecurityUser> SecurityUserRepo { get; }

        /// <summary>
        /// Penalties and promotions use their own repository contracts instead of the generic ones.
        /// </summary>
        IPenaltiesRepo<Penalties> PenaltiesRepository { get; }
        IPromotionRepo<Promotion> PromotionRepository { get; }
        /// <summary>
        /// Leave transactions use the navigation variant of the audit contract, keyed by int.
        /// </summary>
        IGenericAuditNavigationRepository<LeaveTransaction, int> LeaveTransactionRepository { get; }
        IGenericAuditRepository<ResignationReason, byte> ResignationReasonRepository { get; }
        IGenericAuditRepository<EmployeeResignationReason, int> EmployeeResignationReasonRepository { get; }
        IGenericAuditRepository<Keeping, int> KeepingRepository { get; }
        IGenericAuditRepository<ChangeMaritalStatus, int> ChangeMaritalStatusRepository { get; }
        IGenericAuditRepository<HealthCard, int> HealthCardRepository { get; }
        IGenericAuditRepository<EmployeeHealthIDCard, int> EmployeeHealthIDCardRepository { get; }
        IGenericAuditRepository<EmployeeCriminalInvestigation, int> EmployeeCriminalInvestigationRepository { get; }
        IGenericAuditRepository<ContractsRenewal, int> ContractsRenewalRepository { get; }
        /// <summary>
        /// The property name says LaporOfficeReceipt, but the entity it serves is WorkCube.
        /// </summary>
        IGenericAuditRepository<WorkCube, int> LaporOfficeReceiptRepository { get; }
        IGenericAuditRepository<MilitaryData, int> MilitaryDataRepository { get; }
        #endregion

        #region Chat
        /// <summary>
        /// The chat room set is reached through its own repository contract.
        /// </summary>
        IChatRoomRepo<ChatRoom> ChatRoomRepo { get; }
        #endregion

        //Comman Hr
        IHRCommonRepo HRCommonRepo { get; }
        /// <summary>
        /// Configuration values are read through this repository, declared below in
        /// DAL.HR.IRepositories.
        /// </summary>
        IConfigParametersRepo ConfigParametersRepo { get; }
    }

    /// <summary>
    /// Values run 0, 1 and 2; since 0 is the default of any enum, an unset field of this type reads
    /// as B.
    /// </summary>
    public enum InsurableType
    {
        B = 0,
        N = 1,
        V = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so default(MainSalaryType), which is 0, matches no named member.
    /// </summary>
    public enum MainSalaryType
    {
        Basic = 1,
        SocialIncrease = 2,
        OtherAllowance = 3,
    }
}
namespace DAL.HR.IRepositories
{
    /// <summary>
    /// Reads configuration values by string key.
    /// </summary>
    public interface IConfigParametersRepo
    {
        /// <summary>
        /// Returns object, so the caller must cast or convert the result to the type it expects.
        /// </summary>
        object GetConfigParameterValueByKey(string key);
        /// <summary>
        /// Results are keyed by string; indexing the dictionary with a key it lacks throws
        /// KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        Dictionary<string, string> GetByIdz(List<string> configKeys);
        /// <summary>
        /// Returns only values, so a caller cannot match a value back to its key without relying on
        /// the implementation's ordering.
        /// </summary>
        List<string> GetConfigValueLstByIdz(List<string> configKeys);
    }
    /// <summary>
    /// Read-only access with ids fixed to int, whatever the entity's own key type.
    /// </summary>
    public interface IGenericReadRepository<T> where T : class
    {
        T GetById(int id);
        IEnumerable<T> GetAll();
        /// <summary>
        /// Returns IQueryable, so further Where or Select calls compose onto the query before it
        /// runs, unlike GetAll, which returns IEnumerable.
        /// </summary>
        IQueryable<T> GetAllAsQueryable();
        /// <summary>
        /// Takes an expression tree rather than a compiled delegate, so a query provider behind the
        /// implementation can inspect the predicate.
        /// </summary>
        IEnumerable<T> Find(System.Linq.Expressions.Expression<Func<T, bool>> expression);
    }
    /// <summary>
    /// Read-write access with the id type chosen by TId, e.g. byte, short, int, long or string in
    /// IUnitOfWork.
    /// </summary>
    public interface IGenericRepository<T, TId> where T : class
    {
        T GetById(TId id);
        IEnumerable<T> GetAll();
        /// <summary>
        /// Note the name GetAllQueryable here against GetAllAsQueryable in the read-only contract.
        /// </summary>
        IQueryable<T> GetAllQueryable();
        IEnumerable<T> Find(System.Linq.Expressions.Expression<Func<T, bool>> expression);
        void Add(T entity);
        /// <summary>
        /// Takes the id and the entity as separate arguments.
        /// </summary>
        void Edit(TId id, T entity);
        void AddRange(IEnumerable<T> entities);
        void Remove(T entity);
        void RemoveRange(IEnumerable<T> entities);
        /// <summary>
        /// The selector is a Func, not an Expression, so a query provider cannot translate it; it
        /// returns an int although the column read is a string.
        /// </summary>
        int GetMaxSerialNumber(Func<T, string> serialColumn);
        /// <summary>
        /// Same as GetMaxSerialNumber but for a column already of type int.
        /// </summary>
        int GetIntMaxSerialNumber(Func<T, int> serialColumn);
        /// <summary>
        /// The property is named by a string, so renaming the entity property does not update a
        /// literal; nameof keeps the two in step.
        /// </summary>
        List<T> GetByIds(IEnumerable<TId> ids, string idPropertyName);
    }
    /// <summary>
    /// Shared helpers for payroll closing periods and employee access checks.
    /// </summary>
    public interface IHRCommonRepo
    {
        int GetCurrentClosingMonth(int year);
        int GetClosingYear();
        int GetClosingMonth(int year);
        bool GetCheckRequestClosing(DateTime dateTimeRequest);
        /// <summary>
        /// The year is optional and defaults to null, and the result is a nullable DateTime, so
        /// callers must handle null.
        /// </summary>
        DateTime? GetLastClosingDate(int? year = null);
        /// <summary>
        /// isActive defaults to 1 when omitted; the employee codes are passed as a list.
        /// </summary>
        bool CheckEmployeePrivilageRequest(int securityUserCode, List<int> employeeCodeLst, string country, int isActive = 1);
    }
    /// <summary>
    /// Combines IDisposable with the IDomainRepository contract from DALTATO.ArchitectureBase.
    /// </summary>
    public interface IPenaltiesRepo<TPenalties> : IDisposable, DALTATO.ArchitectureBase.IRepositories.IDomainRepository<TPenalties>
    {
        /// <summary>
        /// Returns a List, which is already materialised, unlike the IQueryable members below.
        /// </summary>
        List<TPenalties> GetAll();
        TPenalties GetById(int id);
        /// <summary>
        /// The queryable members return the concrete Entities.Penalties type, not TPenalties,
        /// whatever type argument is used.
        /// </summary>
        IQueryable<Entities.Penalties> GetAllPenaltiesSearchAsQueryable(Model.SearchPenaltiesModel search);
        IQueryable<Entities.Penalties> GetAllAsQueryable();
    }
}
namespace DAL.HR.IRepositories.Chat
{
    /// <summary>
    /// Extends IDisposable, so an implementation should be disposed when no longer used.
    /// </summary>
    public interface IChatRoomRepo<TChatRoom> : IDisposable
    {
        Task AddChatRoomAsync(ChatRoom entity);
        /// <summary>
        /// Adds a single message synchronously, while the next member adds a collection
        /// asynchronously.
        /// </summary>
        void AddChatRoomMessage(ChatRoomMessage entity);
        Task AddChatRoomMessageAsync(ICollection<ChatRoomMessage> entities);
        /// <summary>
        /// Two overloads share this name: this one finds a room by its two partner codes, the one
        /// below by the room code; both may return null.
        /// </summary>
        Task<ChatRoom?> GetChatRoomAsync(int partner1Code, int partner2Code);
        /// <summary>
        /// Returns a materialised List of rooms for one employee code.
        /// </summary>
        List<ChatRoom> GetEmployeeChatRooms(int employeeCode);
        Task<ChatRoom?> GetChatRoomAsync(int chatRoomCode);
        /// <summary>
        /// Returns IQueryable, so paging or filtering can compose onto the message query before it
        /// runs.
        /// </summary>
        IQueryable<ChatRoomMessage> GetChatRoomMessages(int chatRoomCode);
        /// <summary>
        /// This overload receives message codes and a read time; the overload below receives only
        /// the read time.
        /// </summary>
        Task UpdateChatRoomMessageReadAsync(ICollection<int> chatRoomMessageCodes, DateTime readAt);
        Task UpdateChatRoomMessageReadAsync(DateTime readAt);
        /// <summary>
        /// Marks one message as read at the given time and returns an int.
        /// </summary>
        Task<int> ReadMessageAsync(int chatRoomMessageCode, DateTime actionDate);
    }
}
namespace DAL.HR.IRepositories.Personal
{
    /// <summary>
    /// Combines IDisposable with the IDomainRepository contract from DALTATO.ArchitectureBase.
    /// </summary>
    public interface IEmployeeRepo<TEmployee> : IDisposable, DALTATO.ArchitectureBase.IRepositories.IDomainRepository<TEmployee>
    {
        List<TEmployee> GetAll();
        /// <summary>
        /// Queryable counterpart of GetAll, so filters compose before execution.
        /// </summary>
        IQueryable<TEmployee> GetAllQueryable();
        TEmployee GetById(int id);
        /// <summary>
        /// Builds a query from the search model and returns it unexecuted as IQueryable.
        /// </summary>
        IQueryable<TEmployee> GetEmployeeSearch(Model.SearchEmployeeModel search);
        int GetNextFileNumber();
        /// <summary>
        /// employeeCode is nullable, so the check can be made when no employee code is available.
        /// </summary>
        bool CheckSerialNoExist(int fileNumber, int? employeeCode);
        /// <summary>
        /// Update is a named method here rather than the Edit(id, entity) form of the generic
        /// contract.
        /// </summary>
        void UpdateEmployee(TEmployee entity);
        /// <summary>
        /// Returns the concrete Entities.SalaryDetail type as IQueryable for one employee code.
        /// </summary>
        IQueryable<Entities.SalaryDetail> GetSalaryDetails(int employeeCode);
    }
}

/*
 * The unit of work over one HRContext. Each repository is made on first use and shares the context,
 * so the changes of all of them are saved together by Commit.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.Entities.Chat;
using DAL.HR.Entities.Personal;
using DAL.HR.IRepositories;
using DAL.HR.IRepositories.Chat;
using DAL.HR.IRepositories.Personal;
using DAL.HR.Repositories;

namespace DAL.HR
{
    /// <summary>
    /// Meant to be used in this order: build it over one context, read any repository properties,
    /// stage changes through them, optionally set LogData, call Commit, then Dispose. Once Dispose
    /// has run, every repository already cached still points at the disposed context, and any
    /// property read after that hands back that cached instance or builds a new one over the same
    /// disposed context.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Readonly, so the context cannot be swapped after construction, and each cached
        /// repository keeps working against this one instance for the whole life of the unit of
        /// work.
        /// </summary>
        private readonly HRContext _context;
        /// <summary>
        /// Values are stored as object so one map can hold repositories of every type; the generic
        /// Repository method casts them back. Keys are the declared return type of each property,
        /// so no two properties may share the same declared type, or the second would get the first
        /// one's instance and its own factory would never run.
        /// </summary>
        private readonly Dictionary<Type, object> _repositories = new();

        /// <summary>
        /// The context is not null-checked here: a null one surfaces later, as a
        /// NullReferenceException from Commit, from Dispose, or from a repository when it touches
        /// it. Dispose disposes this context, so the unit of work owns it from here on.
        /// </summary>
        public UnitOfWork(HRContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Held for callers; nothing in this class reads it, so Commit and Dispose behave the same
        /// whether it is set or left null.
        /// </summary>
        public LogData LogData { get; set; }

        /// <summary>
        /// Forwards to the shared context's SaveChanges and returns its result unchanged. One call
        /// covers work staged through any mix of the properties below, because every one of them
        /// was built over _context, and an exception from SaveChanges reaches the caller as is.
        /// </summary>
        public int Commit()
        {
            return _context.SaveChanges();
        }

        /// <summary>
        /// Disposes the context but leaves _repositories filled, so the repositories handed out
        /// earlier keep referencing a disposed context; a unit of work is therefore not reusable
        /// after this call.
        /// </summary>
        public void Dispose()
        {
            _context.Dispose();
            // UnitOfWork declares no finalizer, so this call has an effect only for a derived
            // class that adds one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Builds a repository lazily and caches it by typeof(T). For example, the first read of
        /// BasisRepository misses the key IGenericAuditRepository&lt;Basis, int&gt;, runs the
        /// lambda to build a GenericAuditRepository&lt;Basis, int&gt; over _context and stores it;
        /// the second read finds the key and returns that same object without running the lambda.
        /// </summary>
        private T Repository<T>(Func<T> create)
        {
            // TryGetValue returns true even when the stored value is null, so if a factory ever
            // returned null, that null would be cached and returned on every later read without
            // calling the factory again.
            if (!_repositories.TryGetValue(typeof(T), out var repository))
            {
                // The chained assignment stores and keeps the very object the factory returned. If
                // create throws, nothing is stored, so the next read of the same property tries to
                // build the repository again.
                _repositories[typeof(T)] = repository = create();
            }
            // The cast cannot fail, because the value under typeof(T) was produced by a Func<T>
            // for that same T.
            return (T)repository;
        }

        /// <summary>
        /// Audited entities such as Basis get GenericAuditRepository, whose interface requires the
        /// entity type to implement IAudit.
        /// </summary>
        public IGenericAuditRepository<Basis, int> BasisRepository => Repository(() => new GenericAuditRepository<Basis, int>(_context));
        /// <summary>
        /// Plain GenericRepository is used here; for the entities shown in this document, the
        /// choice follows whether the type implements IAudit, since IGenericAuditRepository's
        /// constraint rejects types that do not.
        /// </summary>
        public IGenericRepository<InsuranceType, byte> InsuranceTypeRepository => Repository(() => new GenericRepository<InsuranceType, byte>(_context));
        public IGenericAuditRepository<BankAccountType, int> BankAccountTypeRepository => Repository(() => new GenericAuditRepository<BankAccountType, int>(_context));
        public IGenericAuditRepository<BonusType, int> BonusTypeRepository => Repository(() => new GenericAuditRepository<BonusType, int>(_context));
        public IGenericAuditRepository<BonusGift, int> BonusGiftRepository => Repository(() => new GenericAuditRepository<BonusGift, int>(_context));
        public IGenericAuditRepository<InstallmentType, int> InstallmentTypeRepository => Repository(() => new GenericAuditRepository<InstallmentType, int>(_context));
        public IGenericAuditRepository<MaritalStatus, byte> MaritalStatusRepository => Repository(() => new GenericAuditRepository<MaritalStatus, byte>(_context));
        public IGenericAuditRepository<PayrollGroup, int> PayrollGroupRepository => Repository(() => new GenericAuditRepository<PayrollGroup, int>(_context));
        public IGenericAuditRepository<Currency, byte> CurrencyRepository => Repository(() => new GenericAuditRepository<Currency, byte>(_context));
        public IGenericAuditRepository<Pension, int> PensionRepository => Repository(() => new GenericAuditRepository<Pension, int>(_context));
        public IGenericAuditRepository<TaxSheet, int> TaxSheetRepository => Repository(() => new GenericAuditRepository<TaxSheet, int>(_context));
        public IGenericAuditRepository<Bank, byte> BankRepository => Repository(() => new GenericAuditRepository<Bank, byte>(_context));
        public IGenericAuditRepository<BankFileDesign, int> BankFileDesignRepository => Repository(() => new GenericAuditRepository<BankFileDesign, int>(_context));
        public IGenericAuditRepository<Account, string> AccountRepository => Repository(() => new GenericAuditRepository<Account, string>(_context));
        public IGenericAuditRepository<CalculateType, int> CalculateTypeRepository => Repository(() => new GenericAuditRepository<CalculateType, int>(_context));
        public IGenericAuditRepository<SpecialRegister, byte> SpecialRegisterRepository => Repository(() => new GenericAuditRepository<SpecialRegister, byte>(_context));
        public IGenericAuditRepository<SystemPayment, byte> SystemPaymentRepository => Repository(() => new GenericAuditRepository<SystemPayment, byte>(_context));
        public IGenericAuditRepository<TaxSheetBand, byte> TaxSheetBandRepository => Repository(() => new GenericAuditRepository<TaxSheetBand, byte>(_context));
        public IGenericAuditRepository<TaxTotal2023, string> TaxTotal2023Repository => Repository(() => new GenericAuditRepository<TaxTotal2023, string>(_context));
        /// <summary>
        /// SocialInsuranceJob does not implement IAudit, so it cannot go through
        /// IGenericAuditRepository and uses the plain repository.
        /// </summary>
        public IGenericRepository<SocialInsuranceJob, string> SocialInsuranceJobRepository => Repository(() => new GenericRepository<SocialInsuranceJob, string>(_context));
        public IGenericAuditRepository<EmployeeGrade, int> EmployeeGradeRepository => Repository(() => new GenericAuditRepository<EmployeeGrade, int>(_context));
        public IGenericAuditRepository<Religion, byte> ReligionRepository => Repository(() => new GenericAuditRepository<Religion, byte>(_context));
        public IGenericAuditRepository<HolidaysMap, long> HolidaysMapRepository => Repository(() => new GenericAuditRepository<HolidaysMap, long>(_context));
        public IGenericAuditRepository<Guest, byte> GuestRepository => Repository(() => new GenericAuditRepository<Guest, byte>(_context));
        public IGenericAuditRepository<PenaltyCategories, int> PenaltyCategoriesRepository => Repository(() => new GenericAuditRepository<PenaltyCategories, int>(_context));
        public IGenericAuditRepository<PenaltiesList, short> PenaltiesListRepository => Repository(() => new GenericAuditRepository<PenaltiesList, short>(_context));
        public IGenericAuditRepository<BusDirections, int> BusDirectionsRepository => Repository(() => new GenericAuditRepository<BusDirections, int>(_context));
        public IGenericAuditRepository<Cities, int> CitiesRepository => Repository(() => new GenericAuditRepository<Cities, int>(_context));
        public IGenericAuditRepository<GroupBusDirection, int> GroupBusDirectionRepository => Repository(() => new GenericAuditRepository<GroupBusDirection, int>(_context));
        public IGenericRepository<CityAllowanceLevel, int> CityAllowanceLevelRepository => Repository(() => new GenericRepository<CityAllowanceLevel, int>(_context));
        /// <summary>
        /// The property name and the entity differ: the cache key is
        /// IGenericAuditRepository&lt;SubContractGroups, int&gt;, taken from the type, not from the
        /// name ContractGroupRepository.
        /// </summary>
        public IGenericAuditRepository<SubContractGroups, int> ContractGroupRepository => Repository(() => new GenericAuditRepository<SubContractGroups, int>(_context));
        public IGenericAuditRepository<Contract, byte> ContractRepository => Repository(() => new GenericAuditRepository<Contract, byte>(_context));
        public IGenericAuditRepository<HealthIDType, int> HealthIDTypeRepository => Repository(() => new GenericAuditRepository<HealthIDType, int>(_context));
        public IGenericAuditRepository<Insurer, int> InsurerRepository => Repository(() => new GenericAuditRepository<Insurer, int>(_context));
        public IGenericAuditRepository<HealthInsuranceTypes, int> HealthInsuranceTypesRepository => Repository(() => new GenericAuditRepository<HealthInsuranceTypes, int>(_context));
        public IGenericAuditRepository<DocumentsTypes, int> DocumentsTypesRepository => Repository(() => new GenericAuditRepository<DocumentsTypes, int>(_context));
        public IGenericRepository<HealthInsuranceFamily, int> HealthInsuranceFamilyRepository => Repository(() => new GenericRepository<HealthInsuranceFamily, int>(_context));
        public IGenericAuditRepository<InvestigationRelatedTypes, int> InvestigationRelatedTypesRepository => Repository(() => new GenericAuditRepository<InvestigationRelatedTypes, int>(_context));
        public IGenericAuditRepository<PromotionReason, byte> PromotionReasonRepository => Repository(() => new GenericAuditRepository<PromotionReason, byte>(_context));
        public IGenericAuditRepository<Restaurant, int> RestaurantRepository => Repository(() => new GenericAuditRepository<Restaurant, int>(_context));
        public IGenericAuditRepository<Military, byte> MilitaryRepository => Repository(() => new GenericAuditRepository<Military, byte>(_context));
        public IGenericAuditRepository<Nationality, byte> NationalityRepository => Repository(() => new GenericAuditRepository<Nationality, byte>(_context));
        public IGenericAuditRepository<MedicalType, int> MedicalTypeRepository => Repository(() => new GenericAuditRepository<MedicalType, int>(_context));
        public IGenericAuditRepository<WorkQuitTypes, int> WorkQuitTypesRepository => Repository(() => new GenericAuditRepository<WorkQuitTypes, int>(_context));
        public IGenericAuditRepository<RelativeTypes, int> RelativeTypesRepository => Repository(() => new GenericAuditRepository<RelativeTypes, int>(_context));
        public IGenericAuditRepository<VacationType, byte> VacationTypeRepository => Repository(() => new GenericAuditRepository<VacationType, byte>(_context));
        public IGenericAuditRepository<VacationCollectType, byte> VacationCollectTypeRepository => Repository(() => new GenericAuditRepository<VacationCollectType, byte>(_context));
        public IGenericAuditRepository<CentralVacationType, int> CentralVacationTypeRepository => Repository(() => new GenericAuditRepository<CentralVacationType, int>(_context));
        public IGenericAuditRepository<DayRate, byte> DayRateRepository => Repository(() => new GenericAuditRepository<DayRate, byte>(_context));
        public IGenericAuditRepository<GeneralTerminatedReason, int> GeneralTerminatedReasonRepository => Repository(() => new GenericAuditRepository<GeneralTerminatedReason, int>(_context));
        public IGenericAuditRepository<KeepingType, int> KeepingTypeRepository => Repository(() => new GenericAuditRepository<KeepingType, int>(_context));
        /// <summary>
        /// Read repositories take only the entity type, with no key type argument, and this class
        /// hands them out under IGenericReadRepository rather than a writable interface.
        /// </summary>
        public IGenericReadRepository<Budget> BudgetRepository => Repository(() => new GenericReadRepository<Budget>(_context));
        public IGenericAuditRepository<Faculty, short> FacultyRepository => Repository(() => new GenericAuditRepository<Faculty, short>(_context));
        public IGenericAuditRepository<FineSpecialization, int> FineSpecializationRepository => Repository(() => new GenericAuditRepository<FineSpecialization, int>(_context));
        public IGenericAuditRepository<Language, int> LanguageRepository => Repository(() => new GenericAuditRepository<Language, int>(_context));
        public IGenericAuditRepository<Specialization, int> SpecializationRepository => Repository(() => new GenericAuditRepository<Specialization, int>(_context));
        public IGenericAuditRepository<University, int> UniversityRepository => Repository(() => new GenericAuditRepository<University, int>(_context));
        public IGenericRepository<EducationType, int> EducationTypeRepository => Repository(() => new GenericRepository<EducationType, int>(_context));
        public IGenericAuditRepository<Qualification, int> QualificationRepository => Repository(() => new GenericAuditRepository<Qualification, int>(_context));
        public IGenericAuditRepository<Grade, int> GradeRepository => Repository(() => new GenericAuditRepository<Grade, int>(_context));
        public IGenericAuditRepository<TimeScheduleType, int> TimeScheduleTypeRepository => Repository(() => new GenericAuditRepository<TimeScheduleType, int>(_context));
        public IGenericAuditRepository<VacationCalculationMethods, byte> VacationCalculationMethodsRepository => Repository(() => new GenericAuditRepository<VacationCalculationMethods, byte>(_context));
        public IGenericRepository<VacationCalculationMethodsAnnualDiscount, int> VacationCalculationMethodsAnnualDiscountRepository => Repository(() => new GenericRepository<VacationCalculationMethodsAnnualDiscount, int>(_context));
        public IGenericRepository<VacationCalculationMethodsDetail, int> VacationCalculationMethodsDetailRepository => Repository(() => new GenericRepository<VacationCalculationMethodsDetail, int>(_context));
        /// <summary>
        /// A dedicated repository class; its cache key is the interface
        /// IEmployeeRepo&lt;Employee&gt;, not the concrete EmployeeRepo, so the declared type must
        /// stay unique among the properties.
        /// </summary>
        public IEmployeeRepo<Employee> EmployeeRepo => Repository(() => new EmployeeRepo(_context));
        public IGenericReadRepository<Department> DepartmentRepository => Repository(() => new GenericReadRepository<Department>(_context));
        public IGenericReadRepository<Division> DivisionRepository => Repository(() => new GenericReadRepository<Division>(_context));
        public IGenericReadRepository<EmployeeGroup> EmployeeGroupRepository => Repository(() => new GenericReadRepository<EmployeeGroup>(_context));
        public IGenericReadRepository<GeneralType> GeneralTypeRepository => Repository(() => new GenericReadRepository<GeneralType>(_context));
        public IGenericReadRepository<Level> LevelRepository => Repository(() => new GenericReadRepository<Level>(_context));
        /// <summary>
        /// Location, Position and Section, shown without an audit record, are exposed through read
        /// repositories only.
        /// </summary>
        public IGenericReadRepository<Location> LocationRepository => Repository(() => new GenericReadRepository<Location>(_context));
        public IGenericReadRepository<Position> PositionRepository => Repository(() => new GenericReadRepository<Position>(_context));
        public IGenericReadRepository<Section> SectionRepository => Repository(() => new GenericReadRepository<Section>(_context));
        public IGenericReadRepository<SecurityUserEmployee> SecurityUserEmployeeRepo => Repository(() => new GenericReadRepository<SecurityUserEmployee>(_context));
        /// <summary>
        /// The type is written out in full because no using directive in this file imports
        /// SharedKernel.Global.Entities.
        /// </summary>
        public IGenericReadRepository<SharedKernel.Global.Entities.SecurityUser> SecurityUserRepo => Repository(() => new GenericReadRepository<SharedKernel.Global.Entities.SecurityUser>(_context));
        public IPenaltiesRepo<Penalties> PenaltiesRepository => Repository(() => new PenaltiesRepo(_context));
        public IPromotionRepo<Promotion> PromotionRepository => Repository(() => new PromotionRepo(_context));
        /// <summary>
        /// LeaveTransaction goes through the navigation variant, whose interface constraint needs
        /// IAuditNavigation instead of IAudit.
        /// </summary>
        public IGenericAuditNavigationRepository<LeaveTransaction, int> LeaveTransactionRepository => Repository(() => new GenericAuditNavigationRepository<LeaveTransaction, int>(_context));
        public IGenericAuditRepository<ResignationReason, byte> ResignationReasonRepository => Repository(() => new GenericAuditRepository<ResignationReason, byte>(_context));
        public IGenericAuditRepository<EmployeeResignationReason, int> EmployeeResignationReasonRepository => Repository(() => new GenericAuditRepository<EmployeeResignationReason, int>(_context));
        public IGenericAuditRepository<Keeping, int> KeepingRepository => Repository(() => new GenericAuditRepository<Keeping, int>(_context));
        /// <summary>
        /// Because this repository and MaritalStatusRepository share _context, a new
        /// ChangeMaritalStatus and the MaritalStatus rows it points to through the old and new
        /// navigations are tracked by one context and written by the same Commit.
        /// </summary>
        public IGenericAuditRepository<ChangeMaritalStatus, int> ChangeMaritalStatusRepository => Repository(() => new GenericAuditRepository<ChangeMaritalStatus, int>(_context));
        public IGenericAuditRepository<HealthCard, int> HealthCardRepository => Repository(() => new GenericAuditRepository<HealthCard, int>(_context));
        public IGenericAuditRepository<EmployeeHealthIDCard, int> EmployeeHealthIDCardRepository => Repository(() => new GenericAuditRepository<EmployeeHealthIDCard, int>(_context));
        public IGenericAuditRepository<EmployeeCriminalInvestigation, int> EmployeeCriminalInvestigationRepository => Repository(() => new GenericAuditRepository<EmployeeCriminalInvestigation, int>(_context));
        public IGenericAuditRepository<ContractsRenewal, int> ContractsRenewalRepository => Repository(() => new GenericAuditRepository<ContractsRenewal, int>(_context));
        /// <summary>
        /// The property name and the entity differ; the key is IGenericAuditRepository&lt;WorkCube,
        /// int&gt;, and the name LaporOfficeReceiptRepository plays no part in caching.
        /// </summary>
        public IGenericAuditRepository<WorkCube, int> LaporOfficeReceiptRepository => Repository(() => new GenericAuditRepository<WorkCube, int>(_context));
        public IGenericAuditRepository<MilitaryData, int> MilitaryDataRepository => Repository(() => new GenericAuditRepository<MilitaryData, int>(_context));
        /// <summary>
        /// Custom repositories below are built with the context alone, like the generic ones, so
        /// their changes are also covered by Commit.
        /// </summary>
        public IChatRoomRepo<ChatRoom> ChatRoomRepo => Repository(() => new ChatRoomRepo(_context));
        /// <summary>
        /// Non-generic interfaces serve as keys here; each is declared by one property only, which
        /// keeps the cache entries apart.
        /// </summary>
        public IHRCommonRepo HRCommonRepo => Repository(() => new HRCommonRepo(_context));
        public IConfigParametersRepo ConfigParametersRepo => Repository(() => new ConfigParametersRepo(_context));
    }
}

/*
 * The HR database context. Tables and columns take the names that the configurations and the given
 * SQL use, in lower case, since PostgreSQL folds unquoted names to lower case. Relationships that no
 * configuration class maps are mapped here; deletes never cascade, so a row that others still point
 * at must be removed after them, as the repositories do.
 */
using DAL.HR.Entities;
using DAL.HR.Entities.Chat;
using DAL.HR.Entities.Personal;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SharedKernel.HR;

namespace DAL.HR.ApplicationContext
{
    /// <summary>
    /// The model is built in a fixed order: owned audit parts first, then this assembly's
    /// configuration classes, then the keys and relationships below. A pass that lowercases names
    /// and replaces cascades comes last. That pass must stay last, because it only sees the tables,
    /// columns, keys and constraints declared before it.
    /// </summary>
    public class HRContext : DbContext
    {
        /// <summary>
        /// Options come from the caller; OnConfiguring adds lazy-loading proxies on top of them.
        /// </summary>
        public HRContext(DbContextOptions<HRContext> options) : base(options)
        { }

        #region Personal
        /// <summary>
        /// Where no configuration calls ToTable, EF names an entity's table after its DbSet
        /// property, before lowercasing. Renaming one of these properties therefore renames the
        /// table. ConfigParameters instead gets its table name from ToTable further down.
        /// </summary>
        public DbSet<Employee> Employees { get; set; }
        public DbSet<EmployeesExtend> EmployeesExtends { get; set; }
        public DbSet<SocialInsurance> SocialInsurances { get; set; }
        public DbSet<SalaryDetail> SalaryDetails { get; set; }
        public DbSet<SalaryDetailOld> SalaryDetailsOld { get; set; }
        public DbSet<Promotion> Promotions { get; set; }
        public DbSet<Penalties> Penalties { get; set; }
        public DbSet<LeaveTransaction> LeaveTransaction { get; set; }
        public DbSet<Keeping> Keeping { get; set; }
        public DbSet<ContractsRenewal> ContractsRenewal { get; set; }
        public DbSet<HealthCard> HealthCard { get; set; }
        public DbSet<EmployeeHealthIDCard> EmployeeHealthIDCard { get; set; }
        public DbSet<EmployeeCriminalInvestigation> EmployeeCriminalInvestigation { get; set; }
        public DbSet<EmployeeResignationReason> EmployeeResignationReason { get; set; }
        public DbSet<ChangeMaritalStatus> ChangeMaritalStatus { get; set; }
        public DbSet<WorkCube> WorkCube { get; set; }
        public DbSet<MilitaryData> MilitaryData { get; set; }
        public DbSet<City> City { get; set; }
        public DbSet<Department> Departments { get; set; }
        public DbSet<Division> Divisions { get; set; }
        public DbSet<EmployeeGroup> EmployeeGroup { get; set; }
        public DbSet<GeneralType> GeneralType { get; set; }
        public DbSet<Level> Level { get; set; }
        public DbSet<Location> Location { get; set; }
        public DbSet<Position> Position { get; set; }
        public DbSet<Section> Section { get; set; }
        public DbSet<SecurityUser> SecurityUser { get; set; }
        public DbSet<SecurityUserEmployee> SecurityUserEmployee { get; set; }
        public DbSet<Budget> Budget { get; set; }
        #endregion

        #region Chat
        public DbSet<ChatRoom> ChatRooms { get; set; }
        public DbSet<ChatRoomMessage> ChatRoomMessages { get; set; }
        #endregion

        #region Salary
        public DbSet<Basis> Basis { get; set; }
        public DbSet<InsuranceType> InsuranceType { get; set; }
        public DbSet<BankAccountType> BankAccountType { get; set; }
        public DbSet<BonusType> BonusType { get; set; }
        public DbSet<BonusGift> BonusGift { get; set; }
        public DbSet<InstallmentType> InstallmentType { get; set; }
        public DbSet<MaritalStatus> MaritalStatus { get; set; }
        public DbSet<PayrollGroup> PayrollGroup { get; set; }
        public DbSet<Currency> Currency { get; set; }
        public DbSet<Pension> Pension { get; set; }
        public DbSet<TaxSheet> TaxSheet { get; set; }
        public DbSet<Bank> Bank { get; set; }
        public DbSet<BankFileDesign> BankFileDesign { get; set; }
        public DbSet<Account> Account { get; set; }
        public DbSet<CalculateType> CalculateType { get; set; }
        public DbSet<SpecialRegister> SpecialRegister { get; set; }
        public DbSet<SystemPayment> SystemPayment { get; set; }
        public DbSet<TaxSheetBand> TaxSheetBand { get; set; }
        public DbSet<TaxTotal2023> TaxTotal2023 { get; set; }
        public DbSet<SocialInsuranceJob> SocialInsuranceJob { get; set; }
        public DbSet<EmployeeGrade> EmployeeGrade { get; set; }
        public DbSet<Closing> Closings { get; set; }
        public DbSet<ConfigParameter> ConfigParameters { get; set; }
        #endregion

        #region Company
        public DbSet<Religion> Religion { get; set; }
        public DbSet<HolidaysMap> HolidaysMap { get; set; }
        public DbSet<Guest> Guest { get; set; }
        public DbSet<PenaltyCategories> PenaltyCategories { get; set; }
        public DbSet<PenaltiesList> PenaltiesList { get; set; }
        public DbSet<BusDirections> BusDirections { get; set; }
        public DbSet<Cities> Cities { get; set; }
        public DbSet<GroupBusDirection> GroupBusDirection { get; set; }
        public DbSet<CityAllowanceLevel> CityAllowanceLevel { get; set; }
        public DbSet<SubContractGroups> SubContractGroups { get; set; }
        public DbSet<Contract> Contract { get; set; }
        public DbSet<HealthIDType> HealthIDType { get; set; }
        public DbSet<Insurer> Insurer { get; set; }
        public DbSet<HealthInsuranceTypes> HealthInsuranceTypes { get; set; }
        public DbSet<HealthInsuranceFamily> HealthInsuranceFamily { get; set; }
        public DbSet<DocumentsTypes> DocumentsTypes { get; set; }
        public DbSet<InvestigationRelatedTypes> InvestigationRelatedTypes { get; set; }
        public DbSet<PromotionReason> PromotionReason { get; set; }
        public DbSet<Restaurant> Restaurant { get; set; }
        public DbSet<Military> Military { get; set; }
        public DbSet<Nationality> Nationality { get; set; }
        public DbSet<MedicalType> MedicalType { get; set; }
        public DbSet<WorkQuitTypes> WorkQuitTypes { get; set; }
        public DbSet<RelativeTypes> RelativeTypes { get; set; }
        public DbSet<VacationType> VacationType { get; set; }
        public DbSet<VacationCollectType> VacationCollectType { get; set; }
        public DbSet<CentralVacationType> CentralVacationType { get; set; }
        public DbSet<DayRate> DayRate { get; set; }
        public DbSet<GeneralTerminatedReason> GeneralTerminatedReason { get; set; }
        public DbSet<KeepingType> KeepingType { get; set; }
        public DbSet<ResignationReason> ResignationReason { get; set; }
        public DbSet<Faculty> Faculty { get; set; }
        public DbSet<FineSpecialization> FineSpecialization { get; set; }
        public DbSet<Language> Language { get; set; }
        public DbSet<Specialization> Specialization { get; set; }
        public DbSet<University> University { get; set; }
        public DbSet<EducationType> EducationType { get; set; }
        public DbSet<Qualification> Qualification { get; set; }
        public DbSet<Grade> Grade { get; set; }
        public DbSet<TimeScheduleType> TimeScheduleType { get; set; }
        public DbSet<VacationCalculationMethods> VacationCalculationMethods { get; set; }
        public DbSet<VacationCalculationMethodsAnnualDiscount> VacationCalculationMethodsAnnualDiscount { get; set; }
        public DbSet<VacationCalculationMethodsDetail> VacationCalculationMethodsDetail { get; set; }
        public DbSet<LocalDocumentAndCertification> LocalDocumentAndCertification { get; set; }
        #endregion

        /// <summary>
        /// Runs the SQL and returns the first column of the first row, or null when there is none.
        /// </summary>
        public object GetSqlQueryScalar(string sql)
        {
            // Opening through Database rather than on the raw connection lets EF keep track of the
            // connection state. The finally block closes it even when the command throws.
            Database.OpenConnection();
            try
            {
                using var command = Database.GetDbConnection().CreateCommand();
                command.CommandText = sql;
                // ExecuteScalar gives null when the query returns no rows, and DBNull.Value when
                // the first column of the first row is SQL NULL; the next line folds both into
                // null. A count(*) query, for example, comes back from PostgreSQL as a boxed long.
                var result = command.ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
            finally
            {
                Database.CloseConnection();
            }
        }

        /// <summary>
        /// Navigations load on first use, as the repositories and services read them without Include.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Without IgnoreNonVirtualNavigations, the proxies would require every navigation to
            // be virtual, and model building would fail. With it, non-virtual navigations are
            // allowed but never lazy-load, so they stay null unless loaded another way.
            optionsBuilder.UseLazyLoadingProxies(proxies => proxies.IgnoreNonVirtualNavigations());
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Tables that no configuration places in a schema go into the one named by Schema_dbo.
            modelBuilder.HasDefaultSchema(DatabaseSettingsFields.Schema_dbo);

            // The audit record of every audited entity (Employee too, which has Audit without IAudit)
            // lives in the entity's own table.
            foreach (var type in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType).Distinct().ToList())
            {
                // The loop runs over a ToList snapshot because OwnsOne adds owned entity types to
                // the model while it runs. Only entity types known at that point, those reached
                // from the DbSet properties and their navigations, get an audit mapping. The check
                // is by name and exact type, so a property called Audit of any other type is left
                // alone.
                if (type.GetProperty(nameof(IAudit.Audit))?.PropertyType == typeof(CreateModify))
                {
                    modelBuilder.Entity(type).OwnsOne(typeof(CreateModify), nameof(IAudit.Audit), MapAudit);
                }
                // An AuditNavigation of type CreateModifyNavigation gets the same audit columns,
                // plus links from CreatedBy and ModifiedBy to SecurityUser. The creating and
                // modifying users can then be read through that navigation.
                if (type.GetProperty(nameof(IAuditNavigation.AuditNavigation))?.PropertyType == typeof(CreateModifyNavigation))
                {
                    modelBuilder.Entity(type).OwnsOne(typeof(CreateModifyNavigation), nameof(IAuditNavigation.AuditNavigation), b =>
                    {
                        MapAudit(b);
                        // WithMany() with no argument gives SecurityUser no collection back to
                        // these rows.
                        b.HasOne(typeof(SecurityUser), nameof(CreateModifyNavigation.CreatorUserCodeNavigation)).WithMany().HasForeignKey(nameof(CreateModify.CreatedBy));
                        b.HasOne(typeof(SecurityUser), nameof(CreateModifyNavigation.ModifierUserCodeNavigation)).WithMany().HasForeignKey(nameof(CreateModify.ModifiedBy));
                    });
                }
            }

            // Every IEntityTypeConfiguration class in this assembly runs here, after the audit
            // parts exist and before the fluent calls below. Those later calls can add to or
            // change what the classes set.
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(HRContext).Assembly);

            modelBuilder.Entity<Employee>(entity =>
            {
                // Several key properties have names that differ from their navigations, such as
                // MaritalCode and VacationCalcCode, so each HasForeignKey call is what ties a
                // navigation to its column. A WithMany() with no argument means the lookup holds
                // no collection of employees.
                entity.HasKey(e => e.EmployeeCode);
                entity.HasOne(d => d.LocationCodeNavigation).WithMany().HasForeignKey(d => d.LocationCode);
                entity.HasOne(d => d.SectionCodeNavigation).WithMany().HasForeignKey(d => d.SectionCode);
                // Division, Department and the vacation calculation method keep an Employees
                // collection, filled from the same foreign keys.
                entity.HasOne(d => d.DivisionCodeNavigation).WithMany(p => p.Employees).HasForeignKey(d => d.DivisionCode);
                entity.HasOne(d => d.DepartmentCodeNavigation).WithMany(p => p.Employees).HasForeignKey(d => d.DepartmentCode);
                entity.HasOne(d => d.PositionCodeNavigation).WithMany().HasForeignKey(d => d.PositionCode);
                entity.HasOne(d => d.LevelCodeNavigation).WithMany().HasForeignKey(d => d.LevelCode);
                entity.HasOne(d => d.EmployeeGradeCodeNavigation).WithMany().HasForeignKey(d => d.EmployeeGradeCode);
                entity.HasOne(d => d.MaritalStatusCodeNavigation).WithMany().HasForeignKey(d => d.MaritalCode);
                entity.HasOne(d => d.CurrencyCodeNavigation).WithMany().HasForeignKey(d => d.CurrencyCode);
                entity.HasOne(d => d.NationalityCodeNavigation).WithMany().HasForeignKey(d => d.NationalityCode);
                entity.HasOne(d => d.VacationCalculationMethodsCodeNavigation).WithMany(p => p.Employees).HasForeignKey(d => d.VacationCalcCode);
                entity.HasOne(d => d.ContractCodeNavigation).WithMany().HasForeignKey(d => d.ContractCode);
                entity.HasOne(d => d.GeneralTypeCodeNavigation).WithMany().HasForeignKey(d => d.GeneralTypeCode);
                entity.HasOne(d => d.GuestCodeNavigation).WithMany().HasForeignKey(d => d.GuestCode);
                entity.HasOne(d => d.WorkQuitTypeCodeNavigation).WithMany().HasForeignKey(d => d.WorkQuitTypeCode);
                // One-to-one: EmployeesExtend is the dependent and holds the EmployeeCode foreign
                // key, so an employee has at most one extension row.
                entity.HasOne(d => d.EmployeesExtend).WithOne().HasForeignKey<EmployeesExtend>(d => d.EmployeeCode);
                // Each collection and its child's EmployeeCodeNavigation form one relationship.
                // Setting either side on tracked objects therefore ends in the same EmployeeCode
                // value.
                entity.HasMany(p => p.Penalties).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.LeaveTransactionNavigation).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.KeepingNavigation).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.EmployeeResignationReasonNavigation).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.Promotions).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.HealthCards).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.ContractsRenewal).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.SalaryDetailOlds).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.EmployeeHealthIDCards).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
                entity.HasMany(p => p.EmployeeCriminalInvestigations).WithOne(d => d.EmployeeCodeNavigation).HasForeignKey(d => d.EmployeeCode);
            });

            modelBuilder.Entity<Promotion>(entity =>
            {
                // Promotion points at most lookups twice, old and new. EF cannot pair two
                // navigations to the same type by itself when their keys are named OldGuest and
                // NewGuest, so each pair is spelled out.
                entity.HasKey(e => e.PromotionCode);
                entity.HasOne(d => d.PromotionReasonCodeNavigation).WithMany().HasForeignKey(d => d.PromotionReasonCode);
                entity.HasOne(d => d.OldGuestCodeNavigation).WithMany().HasForeignKey(d => d.OldGuest);
                entity.HasOne(d => d.NewGuestCodeNavigation).WithMany().HasForeignKey(d => d.NewGuest);
                entity.HasOne(d => d.OldSectionCodeNavigation).WithMany().HasForeignKey(d => d.OldSection);
                entity.HasOne(d => d.NewSectionCodeNavigation).WithMany().HasForeignKey(d => d.NewSection);
                entity.HasOne(d => d.OldPositionCodeNavigation).WithMany().HasForeignKey(d => d.OldPosition);
                entity.HasOne(d => d.NewPositionCodeNavigation).WithMany().HasForeignKey(d => d.NewPosition);
                entity.HasOne(d => d.OldLevelCodeNavigation).WithMany().HasForeignKey(d => d.OldLevel);
                entity.HasOne(d => d.NewLevelCodeNavigation).WithMany().HasForeignKey(d => d.NewLevel);
                entity.HasOne(d => d.OldLocationCodeNavigation).WithMany().HasForeignKey(d => d.OldLocation);
                entity.HasOne(d => d.NewLocationCodeNavigation).WithMany().HasForeignKey(d => d.NewLocation);
                entity.HasOne(d => d.OldEmployeeGradeCodeNavigation).WithMany().HasForeignKey(d => d.OldEmployeeGradeCode);
                entity.HasOne(d => d.NewEmployeeGradeCodeNavigation).WithMany().HasForeignKey(d => d.NewEmployeeGradeCode);
                // A SalaryDetailOld row belongs both to a promotion, here, and to an employee,
                // through the Employee mapping above.
                entity.HasMany(p => p.SalaryDetailOlds).WithOne(d => d.PromotionCodeNavigation).HasForeignKey(d => d.PromotionCode);
            });

            modelBuilder.Entity<SalaryDetailOld>(entity =>
            {
                // Keys that are neither named Id nor the type name plus Id are not found by
                // convention. They have to be declared, as SerialAuto is here and the codes below
                // are.
                entity.HasKey(e => e.SerialAuto);
                entity.HasOne(d => d.BandCodeNavigation).WithMany().HasForeignKey(d => d.BandCode);
            });

            modelBuilder.Entity<VacationCalculationMethods>(entity =>
            {
                entity.HasKey(e => e.VacationCalcCode);
                // The default time schedule type is the one lookup here with a collection back,
                // VacationCalculationMethodsNavigation.
                entity.HasOne(d => d.TimeScheduleTypeNavigation).WithMany(p => p.VacationCalculationMethodsNavigation).HasForeignKey(d => d.DefaultTimeScheduleTypeCode);
                entity.HasMany(p => p.VacationCalculationMethodsAnnualDiscountNavigation).WithOne(d => d.VacationCalculationMethodsNavigation).HasForeignKey(d => d.VacationCalcCode);
                entity.HasMany(p => p.VacationCalculationMethodsDetailNavigation).WithOne(d => d.VacationCalculationMethodsNavigation).HasForeignKey(d => d.VacationCalcCode);
            });
            modelBuilder.Entity<VacationCalculationMethodsAnnualDiscount>().HasKey(e => e.AnnualVacationDiscountCode);
            modelBuilder.Entity<VacationCalculationMethodsDetail>().HasKey(e => e.VacationCalculationWaysDetailsCode);

            // One health ID card and one criminal investigation per employee: the employee's code is the key.
            modelBuilder.Entity<EmployeeHealthIDCard>(entity =>
            {
                entity.HasKey(e => e.EmployeeCode);
                // ValueGeneratedNever stops EF from treating this key as generated on insert, so
                // the caller's EmployeeCode is written as given.
                entity.Property(e => e.EmployeeCode).ValueGeneratedNever();
                entity.HasOne(d => d.HealthIDTypeCodeNavigation).WithMany().HasForeignKey(d => d.HealthIDTypeCode);
            });
            modelBuilder.Entity<EmployeeCriminalInvestigation>(entity =>
            {
                entity.HasKey(e => e.EmployeeCode);
                entity.Property(e => e.EmployeeCode).ValueGeneratedNever();
            });

            // This line and the next few are one-way lookups: the child holds the code and a
            // navigation, and the lookup has no collection back.
            modelBuilder.Entity<Penalties>().HasOne(d => d.PenaltiesListCodeNavigation).WithMany().HasForeignKey(d => d.PenaltyCode);
            modelBuilder.Entity<LeaveTransaction>().HasOne(d => d.VacationTypeCodeNavigation).WithMany().HasForeignKey(d => d.VacationCode);
            modelBuilder.Entity<Keeping>().HasOne(d => d.KeepingTypeCodeNavigation).WithMany().HasForeignKey(d => d.KeepingTypeCode);
            // A renewal points at Contract twice, old and new, so each navigation needs its own
            // HasForeignKey.
            modelBuilder.Entity<ContractsRenewal>(entity =>
            {
                entity.HasOne(d => d.ContractCodeOldNavigation).WithMany().HasForeignKey(d => d.ContractCodeOld);
                entity.HasOne(d => d.ContractCodeNewNavigation).WithMany().HasForeignKey(d => d.ContractCodeNew);
            });
            modelBuilder.Entity<EmployeeResignationReason>().HasOne(d => d.ResignationCodeNavigation).WithMany().HasForeignKey(d => d.ResignationCode);
            modelBuilder.Entity<Basis>(entity =>
            {
                // Both lookups of Basis keep a Basiss collection back to it.
                entity.HasOne(d => d.SystemPaymentNavigation).WithMany(p => p.Basiss).HasForeignKey(d => d.SystemPaymentCode);
                entity.HasOne(d => d.TaxTotal2023Navigation).WithMany(p => p.Basiss).HasForeignKey(d => d.TaxTotal2023Code);
            });
            modelBuilder.Entity<Section>().HasOne(d => d.DepartmentCodeNavigation).WithMany(p => p.Sections).HasForeignKey(d => d.DepartmentCode);
            modelBuilder.Entity<VacationType>(entity =>
            {
                // These fill the VacationTypeNavigation collections that the mapping profile
                // leaves out when mapping into CentralVacationType or DayRate.
                entity.HasOne(d => d.CentralVacationTypeNavigation).WithMany(p => p.VacationTypeNavigation).HasForeignKey(d => d.CentralVacationCode);
                entity.HasOne(d => d.DayRateNavigation).WithMany(p => p.VacationTypeNavigation).HasForeignKey(d => d.DayRateCode);
            });
            modelBuilder.Entity<HealthInsuranceFamily>().HasOne(d => d.HealthInsuranceTypeNavigation).WithMany(p => p.HealthInsuranceFamilyNavigation).HasForeignKey(d => d.HealthInsuranceTypeCode);
            // OnlyReligionCode ties a holiday to a single religion through ReligionNavigation.
            modelBuilder.Entity<HolidaysMap>().HasOne(d => d.ReligionNavigation).WithMany().HasForeignKey(d => d.OnlyReligionCode);
            modelBuilder.Entity<Qualification>(entity =>
            {
                entity.HasKey(e => e.QualificationCode);
                entity.HasOne(d => d.EducationTypeNavigation).WithMany(p => p.QualificationNavigation).HasForeignKey(d => d.EducationTypeCode);
            });
            modelBuilder.Entity<EducationType>().HasKey(e => e.EducationTypeCode);
            modelBuilder.Entity<Specialization>().HasKey(e => e.SpecializationCode);
            modelBuilder.Entity<University>().HasKey(e => e.UniversityCode);
            modelBuilder.Entity<Grade>().HasKey(e => e.GradeCode);
            modelBuilder.Entity<Language>().HasKey(e => e.LanguageCode);
            modelBuilder.Entity<FineSpecialization>().HasKey(e => e.FineSpecializationCode);
            modelBuilder.Entity<TaxSheet>().HasKey(e => e.TaxSheetCode);
            // Composite key: a given pair of user and employee can appear only once.
            modelBuilder.Entity<SecurityUserEmployee>().HasKey(e => new { e.SecurityUserCode, e.EmployeeCode });
            // Without this line, the DbSet name ConfigParameters would give the table name; the
            // last pass turns this name into configparameter.
            modelBuilder.Entity<ConfigParameter>().ToTable("ConfigParameter");
            // DocCode may be null, so these rows have no key.
            modelBuilder.Entity<LocalDocumentAndCertification>().HasNoKey();

            // Runs over every entity type after all the mapping above, owned audit parts included.
            // Names set by configurations and by MapAudit are lowercased too; a table named
            // LeaveTransaction, for example, becomes leavetransaction.
            foreach (var entity in modelBuilder.Model.GetEntityTypes())
            {
                // The pattern match skips types that map to no table, whose table name is null.
                if (entity.GetTableName() is string table)
                {
                    entity.SetTableName(table.ToLowerInvariant());
                }
                // An owned type's key columns are its owner's key columns, named by the owner.
                foreach (var property in entity.GetProperties().Where(p => !(entity.IsOwned() && p.IsPrimaryKey())))
                {
                    // GetColumnName gives the configured name or else the property name, so
                    // EmployeeCode becomes employeecode. Names set with HasColumnName are
                    // lowercased the same way.
                    property.SetColumnName(property.GetColumnName()?.ToLowerInvariant());
                }
                // A byte key is an identity, as a tinyint one is on SQL Server; Npgsql makes none of a byte by itself.
                if (!entity.IsOwned() && entity.FindPrimaryKey()?.Properties is [{ } code] && code.ClrType == typeof(byte) && !code.IsForeignKey())
                {
                    // The list pattern above matches only a key of exactly one property, so
                    // composite keys such as SecurityUserEmployee's are skipped, as are owned
                    // types and keys that are also foreign keys. Identity by default lets the
                    // database number new rows while still accepting an explicit value.
                    // ValueGenerated.OnAdd tells EF to leave a default 0 key out of the insert so
                    // that the database fills it.
                    code.SetValueGenerationStrategy(NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
                    code.ValueGenerated = ValueGenerated.OnAdd;
                }
                foreach (var key in entity.GetKeys())
                {
                    // Key, index and foreign key constraint names are lowercased as well, so the
                    // names that EF or the configurations produced match the lowercased tables.
                    key.SetName(key.GetName()?.ToLowerInvariant());
                }
                foreach (var index in entity.GetIndexes())
                {
                    index.SetDatabaseName(index.GetDatabaseName()?.ToLowerInvariant());
                }
                foreach (var foreignKey in entity.GetForeignKeys())
                {
                    foreignKey.SetConstraintName(foreignKey.GetConstraintName()?.ToLowerInvariant());
                    // The ownership link of an audit part is left alone, so the part still goes
                    // with its owner; every other cascade becomes ClientSetNull.
                    if (!foreignKey.IsOwnership && foreignKey.DeleteBehavior == DeleteBehavior.Cascade)
                    {
                        // ClientSetNull puts no delete action on the database constraint. When a
                        // tracked principal is deleted, EF sets the foreign key of its tracked
                        // dependents to null where that key can be null.
                        foreignKey.DeleteBehavior = DeleteBehavior.ClientSetNull;
                    }
                }
            }
        }

        /// <summary>
        /// Used for both audit shapes. CreatedBy and CreationDate are required and get database
        /// defaults from the SQL constants, so an insert that leaves them at their default values
        /// still stores a value. ModifiedBy and ModificationDate may be null, as on a row that was
        /// never modified. The final pass lowercases the column names given here.
        /// </summary>
        private static void MapAudit(OwnedNavigationBuilder audit)
        {
            audit.Property(nameof(CreateModify.CreatedBy)).HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy).IsRequired().HasDefaultValueSql(PropertiesDefaultValueSQL._1_);
            audit.Property(nameof(CreateModify.ModifiedBy)).HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy).IsRequired(false);
            audit.Property(nameof(CreateModify.CreationDate)).HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate).IsRequired().HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL);
            audit.Property(nameof(CreateModify.ModificationDate)).HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate).IsRequired(false).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
        }
    }
}

/*
 * Registers the AutoMapper maps between the HR data-layer entities and the model DTOs, all in the
 * profile's constructor. Reference data goes through the local Basic helper, which gives each
 * entity an edit map in both directions plus one-way grid and list maps. Most other entities get
 * hand-picked maps, often a read map from the entity and a separate save map from a save DTO into
 * it. Grid maps build display strings with the local Name, Label and ShowHijri functions, which
 * the MapFrom lambdas capture and run at mapping time. The language setting is therefore read on
 * each map, not once here. The health card and criminal investigation grid maps need a
 * WFShowHijriDate entry in the Items of the Map call.
 */
using AutoMapper;
using SharedKernel.Global.Helper;

namespace BLL.HR
{
    /// <summary>
    /// Every map that the app services and controllers of this part ask for.
    /// </summary>
    public class HRMappingProfile : Profile
    {
        public HRMappingProfile()
        {
            // Basic data, salary and company maps
            // An entity's edit DTO both ways, its grid and list shapes one way.
            void Basic<TEntity, TDto, TGrid, TList>() { CreateMap<TEntity, TDto>().ReverseMap(); CreateMap<TEntity, TGrid>(); CreateMap<TEntity, TList>(); }
            // The plain lists show their rows as the searches do: names in the current language, "code-name" labels,
            // dates as the service formats them (with the WFShowHijriDate setting that the service passes in Items).
            string Name(string arabic, string name) => ApplicationContext.AppConfiguration.IsArabic ? arabic : name;
            // Builds a "code-name" label for grids. With employee code 15 and an employee whose
            // Name is X, English mode gives "15-X", and Arabic mode uses Arabic_Name instead. A
            // missing employee gives an empty string, so the code is dropped too. Name picks
            // between the two names by ApplicationContext.AppConfiguration.IsArabic at the moment
            // of each call.
            string Label(object code, DAL.HR.Entities.Employee employee) => employee == null ? string.Empty : string.Format("{0}-{1}", code, Name(employee.Arabic_Name, employee.Name));
            // Reads the flag from the Items of the Map call that is running. If that call passed
            // no WFShowHijriDate entry, or one that is not a bool, the lookup or the unboxing
            // fails and the map call fails with it. Only the grid maps that format dates through
            // the app services call this.
            bool ShowHijri(ResolutionContext context) => (bool)context.Items[nameof(ConfigParametersKeys.WFShowHijriDate)];
            // An open generic map: any closed PagingResult can map to another, for example a page
            // of entities to a page of grid DTOs. Each element goes through its element type's own
            // map.
            CreateMap(typeof(DALTATO.ExtensionMethods.Paging.PagingResult<>), typeof(DALTATO.ExtensionMethods.Paging.PagingResult<>));
            CreateMap<SharedKernel.Global.Entities.CreateModify, SharedKernel.Global.Dto.CreateModifyDto>().ReverseMap();
            // A same-type map, so a search model can be copied into a new or an existing instance
            // of itself.
            CreateMap<DAL.HR.Model.SearchEmployeeModel, DAL.HR.Model.SearchEmployeeModel>();
            // Each Basic call registers four maps with no hand-written member rules, so every
            // member maps by name.
            Basic<DAL.HR.Entities.BonusType, Models.HR.BonusTypeDto, Models.HR.BonusTypeGridDto, Models.HR.BonusTypeListDto>();
            Basic<DAL.HR.Entities.BonusGift, Models.HR.BonusGiftDto, Models.HR.BonusGiftGridDto, Models.HR.BonusGiftListDto>();
            Basic<DAL.HR.Entities.InstallmentType, Models.HR.InstallmentTypeDto, Models.HR.InstallmentTypeGridDto, Models.HR.InstallmentTypeListDto>();
            Basic<DAL.HR.Entities.MaritalStatus, Models.HR.MaritalStatusDto, Models.HR.MaritalStatusGridDto, Models.HR.MaritalStatusListDto>();
            Basic<DAL.HR.Entities.PayrollGroup, Models.HR.PayrollGroupDto, Models.HR.PayrollGroupGridDto, Models.HR.PayrollGroupListDto>();
            Basic<DAL.HR.Entities.Currency, Models.HR.CurrencyDto, Models.HR.CurrencyGridDto, Models.HR.CurrencyListDto>();
            Basic<DAL.HR.Entities.InsuranceType, Models.HR.InsuranceTypeDto, Models.HR.InsuranceTypeGridDto, Models.HR.InsuranceTypeListDto>();
            Basic<DAL.HR.Entities.Insurer, Models.HR.InsurerDto, Models.HR.InsurerGridDto, Models.HR.InsurerListDto>();
            Basic<DAL.HR.Entities.BusDirections, Models.HR.BusDirectionsDto, Models.HR.BusDirectionsGridDto, Models.HR.BusDirectionsListDto>();
            Basic<DAL.HR.Entities.Cities, Models.HR.CitiesDto, Models.HR.CitiesGridDto, Models.HR.CitiesListDto>();
            // This level and the group-direction rows on the next line get fewer shapes than Basic
            // gives: here an edit map both ways, next a list map one way.
            CreateMap<DAL.HR.Entities.CityAllowanceLevel, Models.HR.CityAllowanceLevelDto>().ReverseMap();
            CreateMap<DAL.HR.Entities.GroupBusDirection, Models.HR.BasicData.GroupBusDirectionListDto>();
            Basic<DAL.HR.Entities.SubContractGroups, Models.HR.SubContractGroupsDto, Models.HR.SubContractGroupsGridDto, Models.HR.SubContractGroupsListDto>();
            Basic<DAL.HR.Entities.Contract, Models.HR.ContractDto, Models.HR.ContractGridDto, Models.HR.ContractListDto>();
            Basic<DAL.HR.Entities.DocumentsTypes, Models.HR.DocumentsTypesDto, Models.HR.DocumentsTypesGridDto, Models.HR.DocumentsTypesListDto>();
            Basic<DAL.HR.Entities.InvestigationRelatedTypes, Models.HR.InvestigationRelatedTypeDto, Models.HR.InvestigationRelatedTypeGridDto, Models.HR.InvestigationRelatedTypeListDto>();
            Basic<DAL.HR.Entities.Military, Models.HR.MilitaryDto, Models.HR.MilitaryGridDto, Models.HR.MilitaryListDto>();
            Basic<DAL.HR.Entities.MedicalType, Models.HR.MedicalTypeDto, Models.HR.MedicalTypeGridDto, Models.HR.MedicalTypeListDto>();
            Basic<DAL.HR.Entities.GeneralTerminatedReason, Models.HR.GeneralTerminatedReasonDto, Models.HR.GeneralTerminatedReasonGridDto, Models.HR.GeneralTerminatedReasonListDto>();
            Basic<DAL.HR.Entities.KeepingType, Models.HR.KeepingTypeDto, Models.HR.KeepingTypeGridDto, Models.HR.KeepingTypeListDto>();
            Basic<DAL.HR.Entities.EmployeeGrade, Models.HR.BasicData.HumanResource.EmployeeGradeDto, Models.HR.BasicData.HumanResource.EmployeeGradeGridDto, Models.HR.BasicData.HumanResource.EmployeeGradeListDto>();
            Basic<DAL.HR.Entities.SocialInsuranceJob, Models.HR.BasicData.HumanResource.SocialInsuranceJobDto, Models.HR.BasicData.HumanResource.SocialInsuranceJobGridDto, Models.HR.BasicData.HumanResource.SocialInsuranceJobListDto>();
            Basic<DAL.HR.Entities.VacationCalculationMethods, Models.HR.VacationCalculationMethodsDto, Models.HR.VacationCalculationMethodsGridDto, Models.HR.VacationCalculationMethodsListDto>();
            // Both detail row types of a vacation calculation method map both ways. The method's
            // annual discounts and detail rows can therefore be read into DTOs and written back.
            CreateMap<DAL.HR.Entities.VacationCalculationMethodsAnnualDiscount, Models.HR.VacationCalculationMethodsAnnualDiscountDto>().ReverseMap();
            CreateMap<DAL.HR.Entities.VacationCalculationMethodsDetail, Models.HR.VacationCalculationMethodsDetailDto>().ReverseMap();
            // The vacation types of a central type or a day rate are shown, not saved with it.
            CreateMap<DAL.HR.Entities.VacationType, Models.HR.VacationTypeDto>();
            // ForMember after ReverseMap configures only the DTO-to-entity direction. The
            // entity-to-DTO direction keeps its by-name mapping of that member.
            CreateMap<DAL.HR.Entities.CentralVacationType, Models.HR.CentralVacationTypeDto>().ReverseMap().ForMember(d => d.VacationTypeNavigation, o => o.Ignore());
            CreateMap<DAL.HR.Entities.CentralVacationType, Models.HR.CentralVacationTypeGridDto>();
            CreateMap<DAL.HR.Entities.CentralVacationType, Models.HR.CentralVacationTypeListDto>();
            // The same split as for central types: a day rate's vacation types are left out only
            // when mapping into the entity.
            CreateMap<DAL.HR.Entities.DayRate, Models.HR.DayRateDto>().ReverseMap().ForMember(d => d.VacationTypeNavigation, o => o.Ignore());
            CreateMap<DAL.HR.Entities.DayRate, Models.HR.DayRateGridDto>();
            // Basis is read into two shapes and saved from a third, BasisSaveDto, which has no
            // reverse map.
            CreateMap<DAL.HR.Entities.Basis, Models.HR.BasisDto>();
            CreateMap<DAL.HR.Entities.Basis, Models.HR.BasisGridDto>();
            CreateMap<Models.HR.BasisSaveDto, DAL.HR.Entities.Basis>();
            CreateMap<DAL.HR.Entities.Position, Models.HR.PositionDto>();
            CreateMap<DAL.HR.Entities.EducationType, Models.HR.EducationTypeListDto>();
            // Employees, with the shapes of what they point at; lookups they point at are not saved with them.
            CreateMap<DAL.HR.Entities.Employee, Models.HR.Personal.EmployeeDto>();
            CreateMap<DAL.HR.Entities.Employee, Models.HR.Personal.EmployeeGetByIdDto>();
            CreateMap<DAL.HR.Entities.Employee, Models.HR.Personal.EmployeeGridDto>();
            CreateMap<DAL.HR.Entities.Employee, Models.HR.Personal.EmployeeListDto>();
            // An employee is saved one way, from EmployeeSaveDto into the entity; none of the four
            // read shapes above maps back.
            CreateMap<Models.HR.Personal.EmployeeSaveDto, DAL.HR.Entities.Employee>().IgnoreUpdateMarkedMembers();
            CreateMap<DAL.HR.Entities.EmployeesExtend, Models.HR.Personal.EmployeesExtendDto>();
            CreateMap<DAL.HR.Entities.SocialInsurance, Models.HR.Personal.SocialInsuranceDto>().ReverseMap();
            CreateMap<DAL.HR.Entities.SalaryDetail, Models.HR.BasicData.Payroll.SalaryDetailGridDto>();
            // The reverse direction, DTO into entity, leaves out the employee, band and currency
            // navigations. Only the code members carry those links into a salary row. The grid map
            // stays one way.
            CreateMap<DAL.HR.Entities.SalaryDetail, Models.HR.BasicData.Payroll.SalaryDetailDto>().ReverseMap().IgnoreUpdateMarkedMembers()
                .ForMember(d => d.EmployeeCodeNavigation, o => o.Ignore()).ForMember(d => d.BandCodeNavigation, o => o.Ignore()).ForMember(d => d.CurrencyCodeNavigation, o => o.Ignore());
            // List shapes for the organisation lookups that an employee points at; each maps one
            // way, from entity to list DTO.
            CreateMap<DAL.HR.Entities.Location, Models.HR.BasicData.Personal.LocationListDto>();
            CreateMap<DAL.HR.Entities.Section, Models.HR.BasicData.Personal.SectionListDto>();
            CreateMap<DAL.HR.Entities.Division, Models.HR.Personal.DivisionListDto>();
            CreateMap<DAL.HR.Entities.Department, Models.HR.Personal.DepartmentListDto>();
            CreateMap<DAL.HR.Entities.Position, Models.HR.PositionListDto>();
            CreateMap<DAL.HR.Entities.Level, Models.HR.BasicData.Personal.LevelListDto>();
            CreateMap<DAL.HR.Entities.GeneralType, Models.HR.BasicData.Personal.GeneralTypeListDto>();
            CreateMap<DAL.HR.Entities.Guest, Models.HR.GuestListDto>();
            CreateMap<DAL.HR.Entities.Nationality, Models.HR.NationalityListDto>();
            CreateMap<DAL.HR.Entities.Keeping, Models.HR.KeepingDto>();
            // Keeping grids show the employee through Label and the type as "serial - name", with
            // spaces around the dash. Serial 3 with name Y gives "3 - Y", and a missing type gives
            // an empty string.
            CreateMap<DAL.HR.Entities.Keeping, Models.HR.KeepingGridDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom((s, d) => Label(s.EmployeeCode, s.EmployeeCodeNavigation)))
                .ForMember(d => d.KeepingTypeName, o => o.MapFrom((s, d) => s.KeepingTypeCodeNavigation == null ? string.Empty
                    : string.Format("{0} - {1}", s.KeepingTypeCodeNavigation.Serial, Name(s.KeepingTypeCodeNavigation.Arabic_Name, s.KeepingTypeCodeNavigation.Name))));
            // Keeping, health cards and criminal investigations each get a read map, a grid map
            // and a separate save map from their save DTO.
            CreateMap<Models.HR.KeepingSaveDto, DAL.HR.Entities.Keeping>();
            CreateMap<DAL.HR.Entities.HealthCard, Models.HR.HealthCardDto>();
            // Each date member goes through HealthCardAppService.FormatDate with the Gregorian
            // value, the Hijri value and the ShowHijri flag. The four-argument MapFrom is the form
            // that hands the lambda the ResolutionContext. A Map call for this grid must therefore
            // pass WFShowHijriDate in Items.
            CreateMap<DAL.HR.Entities.HealthCard, Models.HR.HealthCardGridDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom((s, d) => Label(s.EmployeeCode, s.EmployeeCodeNavigation)))
                .ForMember(d => d.IssueDateStr, o => o.MapFrom((s, d, m, c) => AppServices.HealthCardAppService.FormatDate(s.IssueDate, s.IssueDateHijri, ShowHijri(c))))
                .ForMember(d => d.ExpireDateStr, o => o.MapFrom((s, d, m, c) => AppServices.HealthCardAppService.FormatDate(s.ExpireDate, s.ExpireDateHijri, ShowHijri(c))))
                .ForMember(d => d.EndTrainingDateStr, o => o.MapFrom((s, d, m, c) => AppServices.HealthCardAppService.FormatDate(s.EndTrainingDate, s.EndTrainingDateHijri, ShowHijri(c))))
                .ForMember(d => d.InvoiceDateStr, o => o.MapFrom((s, d, m, c) => AppServices.HealthCardAppService.FormatDate(s.InvoiceDate, s.InvoiceDateHijri, ShowHijri(c))));
            CreateMap<Models.HR.HealthCardSaveDto, DAL.HR.Entities.HealthCard>();
            CreateMap<DAL.HR.Entities.EmployeeCriminalInvestigation, Models.HR.EmployeeCriminalInvestigationDto>();
            // The same pattern as the health card grid, using the investigation service's
            // FormatDate, so these dates also need WFShowHijriDate in Items.
            CreateMap<DAL.HR.Entities.EmployeeCriminalInvestigation, Models.HR.EmployeeCriminalInvestigationGridDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom((s, d) => Label(s.EmployeeCode, s.EmployeeCodeNavigation)))
                .ForMember(d => d.IssueDateStr, o => o.MapFrom((s, d, m, c) => AppServices.EmployeeCriminalInvestigationAppService.FormatDate(s.IssueDate, s.IssueDateHijri, ShowHijri(c))))
                .ForMember(d => d.ExpireDateStr, o => o.MapFrom((s, d, m, c) => AppServices.EmployeeCriminalInvestigationAppService.FormatDate(s.ExpireDate, s.ExpireDateHijri, ShowHijri(c))));
            CreateMap<Models.HR.EmployeeCriminalInvestigationSaveDto, DAL.HR.Entities.EmployeeCriminalInvestigation>();
            // The renewal grid reuses member names for display text: EmployeeCode holds the
            // employee's name and PositionCode a "code-name" position label. These lambdas read
            // EmployeeCodeNavigation without a null check, so every renewal mapped here needs its
            // employee loaded or loadable. Most dates go through the two-argument
            // HRCommonFunctions.FormatDate, which needs no Items. RenewalDate is written directly
            // as year-month-day joined by hyphens, and contract names come with a leading space.
            CreateMap<DAL.HR.Entities.ContractsRenewal, Models.HR.ContractsRenewalGridDto>()
                .ForMember(d => d.EmployeeCode, o => o.MapFrom((s, d) => Name(s.EmployeeCodeNavigation.Arabic_Name, s.EmployeeCodeNavigation.Name)))
                .ForMember(d => d.PositionCode, o => o.MapFrom((s, d) => s.EmployeeCodeNavigation.PositionCodeNavigation == null ? string.Empty
                    : string.Format("{0}-{1}", s.EmployeeCodeNavigation.PositionCode, Name(s.EmployeeCodeNavigation.PositionCodeNavigation.Arabic_Name, s.EmployeeCodeNavigation.PositionCodeNavigation.Name))))
                .ForMember(d => d.HiringDate, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.EmployeeCodeNavigation.HiringDate, s.EmployeeCodeNavigation.HiringDateHijri)))
                .ForMember(d => d.RenewalDate, o => o.MapFrom((s, d) => s.RenewalDate != null ? s.RenewalDate.Value.ToString("yyyy-MM-dd") : string.Empty))
                .ForMember(d => d.ContractDateOld, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.ContractDateOld, s.ContractDateOldHijri)))
                .ForMember(d => d.ContractDateNew, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.ContractDateNew, s.ContractDateNewHijri)))
                .ForMember(d => d.ContractExpireDateOld, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.ContractExpireDateOld, s.ContractExpireDateOldHijri)))
                .ForMember(d => d.ContractExpireDateNew, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.ContractExpireDateNew, s.ContractExpireDateNewHijri)))
                .ForMember(d => d.ContractCodeOld, o => o.MapFrom((s, d) => s.ContractCodeOldNavigation == null ? string.Empty : string.Format(" {0}", Name(s.ContractCodeOldNavigation.Arabic_Name, s.ContractCodeOldNavigation.Name))))
                .ForMember(d => d.ContractCodeNew, o => o.MapFrom((s, d) => s.ContractCodeNewNavigation == null ? string.Empty : string.Format(" {0}", Name(s.ContractCodeNewNavigation.Arabic_Name, s.ContractCodeNewNavigation.Name))));
            // The save DTO maps both ways, so a stored renewal can also be turned back into its
            // save shape.
            CreateMap<DAL.HR.Entities.ContractsRenewal, Models.HR.ContractsRenewalSaveDto>().ReverseMap();
            // Not IgnoreUpdateMarkedMembers: Save sets the salaries, Closed and IsEditable on the model for
            // the map to carry, and a new promotion needs its SystemType; an edit keeps the stored Serial, Closed and IsEditable (PromotionRepo.Edit).
            CreateMap<Models.HR.Personal.PromotionSelectDto, DAL.HR.Entities.Promotion>();
            CreateMap<Models.HR.Personal.SalaryDetailOldSaveDto, DAL.HR.Entities.SalaryDetailOld>();
            // Chat rooms name their partners; saving a room or a message saves no employee.
            CreateMap<DAL.HR.Entities.Chat.ChatRoom, Models.HR.Chat.ChatRoomDto>().ReverseMap().ForMember(d => d.Partner1, o => o.Ignore()).ForMember(d => d.Partner2, o => o.Ignore());
            CreateMap<DAL.HR.Entities.Chat.ChatRoomMessage, Models.HR.Chat.ChatRoomMessageDto>().ReverseMap();

            // Personal: health ID cards, resignations, marital status changes, Lapor office receipts, military data
            CreateMap<DAL.HR.Entities.EmployeeHealthIDCard, Models.HR.EmployeeHealthIDCardDto>();
            // Unlike the health card grid, these dates use the two-argument
            // HRCommonFunctions.FormatDate, so this grid maps without any Items. The health ID
            // type shows its name only, with no code, or an empty string when the type is missing.
            CreateMap<DAL.HR.Entities.EmployeeHealthIDCard, Models.HR.EmployeeHealthIDCardGridDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom((s, d) => Label(s.EmployeeCode, s.EmployeeCodeNavigation)))
                .ForMember(d => d.IssueDateStr, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.IssueDate, s.IssueDateHijri)))
                .ForMember(d => d.ExpireDateStr, o => o.MapFrom((s, d) => HRCommonFunctions.FormatDate(s.ExpireDate, s.ExpireDateHijri)))
                .ForMember(d => d.HealthIDTypeName, o => o.MapFrom((s, d) => s.HealthIDTypeCodeNavigation == null ? string.Empty : Name(s.HealthIDTypeCodeNavigation.Arabic_Name, s.HealthIDTypeCodeNavigation.Name)));
            CreateMap<Models.HR.EmployeeHealthIDCardSaveDto, DAL.HR.Entities.EmployeeHealthIDCard>();
            // The resignation fields of the reason's employee come along when it is loaded.
            CreateMap<DAL.HR.Entities.EmployeeResignationReason, Models.HR.Personal.EmployeeResignationReasonDto>()
                .ForMember(d => d.ResignationDate, o => o.MapFrom(s => s.EmployeeCodeNavigation.ResignationDate))
                .ForMember(d => d.ResignationDateHijri, o => o.MapFrom(s => s.EmployeeCodeNavigation.ResignationDateHijri))
                .ForMember(d => d.Hirable, o => o.MapFrom(s => s.EmployeeCodeNavigation.Hirable))
                .ForMember(d => d.ResignationComment, o => o.MapFrom(s => s.EmployeeCodeNavigation.ResignationComment));
            // The four employee members of the reason DTO use the expression form of MapFrom,
            // which AutoMapper evaluates null-safely. A reason without a loaded employee gets
            // default values there instead of throwing. Those rules apply only when reading;
            // saving maps the save DTO into the reason entity by name.
            CreateMap<Models.HR.Personal.EmployeeResignationSaveDto, DAL.HR.Entities.EmployeeResignationReason>();
            // Marital status changes, work cubes and military data follow one shape: a read map
            // from the entity and a save map from its save DTO into it.
            CreateMap<DAL.HR.Entities.Personal.ChangeMaritalStatus, Models.HR.Personal.ChangeMaritalStatusDto>();
            CreateMap<Models.HR.Personal.ChangeMaritalStatusSaveDto, DAL.HR.Entities.Personal.ChangeMaritalStatus>();
            CreateMap<DAL.HR.Entities.Personal.WorkCube, Models.HR.Personal.WorkCubeDto>();
            CreateMap<Models.HR.Personal.WorkCubeSaveDto, DAL.HR.Entities.Personal.WorkCube>();
            CreateMap<DAL.HR.Entities.Personal.MilitaryData, Models.HR.Personal.MilitaryDataDto>();
            CreateMap<Models.HR.Personal.MilitaryDataSaveDto, DAL.HR.Entities.Personal.MilitaryData>();
        }
    }
}

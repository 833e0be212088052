/*
 * Loads and saves employee promotions. GetPromotion builds the edit form either from a stored
 * promotion or, for a new one, from the employee's current record and salary lines, with the new
 * values prefilled equal to the old ones. Save checks the model, recomputes the salary totals from
 * the lines and gives new rows a serial. It then writes inside one transaction that also calls
 * ClosePreviousOpen, and pushes the change to payroll only after that transaction when sync is on.
 * Remove stamps audit fields, deletes and syncs the same way; both writes first hand LogData to
 * the unit of work.
 */
#nullable disable
using AutoMapper;
using BLL.HR._IAppServices;
using Dapper;
using DAL.HR;
using DAL.HR.Entities;
using DAL.HR.Model;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global.Resource;
using SharedKernel.HR;
using DALTATO.Dapper;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using SyncWithPayRoll.HR;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace BLL.HR.AppServices.Personal
{
    public class PromotionAppService : HRCommonAppService, IPromotionAppService
    {
        #region Fields
        private readonly IMapper _mapper;

        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Copied onto the unit of work at the start of Remove and Save; it stays null unless the
        /// caller sets it.
        /// </summary>
        public LogData LogData { get; set; }
        #endregion

        #region Ctor

        public PromotionAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        #endregion

        #region Method
        /// <summary>
        /// Either code may be zero. A positive promotionCode loads that promotion's header;
        /// otherwise a positive employeeCode prefills a new promotion from the employee; with both
        /// zero an empty DTO comes back. Throws CustomException when the requested promotion or
        /// employee does not exist.
        /// </summary>
        public PromotionSelectDto GetPromotion(int promotionCode, int employeeCode)
        {
            // Both salary-line sources are queried first; which one is used depends only on
            // employeeCode, so passing both codes gives the employee's current lines under the
            // stored promotion's header.
            var sqlSalaryDetailOlds = _unitOfWork.EmployeeRepo.GetSalaryDetails(employeeCode);
            var salaryDetailOld = _unitOfWork.PromotionRepository.GetSalaryDetailOlds(promotionCode);

            // For the employee's current lines NewAmount starts equal to Amount, so an unedited
            // new promotion changes no amount; for a stored promotion the saved NewAmount is kept.
            // Band names follow the Arabic setting and stay null when the band is not loaded.
            var salaryDetailOlds = employeeCode> 0 ? sqlSalaryDetailOlds.Select(p => new SalaryDetailOldSaveDto
            {
                EmployeeCode = p.EmployeeCode,
                BandCode = p.BandCode,
                BandName = p.BandCodeNavigation != null ? ApplicationContext.AppConfiguration.IsArabic ? p.BandCodeNavigation.Arabic_Name : p.BandCodeNavigation.Name : null,
                Amount = p.Amount,
                NewAmount = p.Amount
            }).ToList() : salaryDetailOld.Select(p => new SalaryDetailOldSaveDto
            {
                EmployeeCode = p.EmployeeCode,
                BandCode = p.BandCode,
                BandName = p.BandCodeNavigation != null ? ApplicationContext.AppConfiguration.IsArabic ? p.BandCodeNavigation.Arabic_Name : p.BandCodeNavigation.Name : null,
                Amount = p.Amount,
                NewAmount = p.NewAmount
            }).ToList();

            var result = new PromotionSelectDto()
            {
                EmployeeCode = employeeCode,
                SalaryDetailOlds = salaryDetailOlds
            }; 
            if (promotionCode > 0)
            {
                // Position and PositionName show the promotion's new position, not the old one.
                var entity = _unitOfWork.PromotionRepository.GetById(promotionCode) ?? throw new CustomException(HRCommonRes.NotExistdata);

                result.PromotionCode = entity.PromotionCode;
                result.EmployeeCode = entity.EmployeeCode;
                result.HiringDate = entity.EmployeeCodeNavigation?.HiringDate;
                result.Position = entity.NewPosition;
                result.PromotionReasonCode = entity.PromotionReasonCode;
                result.PromotionDate = entity.PromotionDate;
                result.PromotionDateHijri = entity.PromotionDateHijri;
                result.Comment = entity.Comment;
                result.IncreasesAmount = entity.IncreasesAmount;
                result.OldSalary = entity.OldSalary;
                result.NewSalary = entity.NewSalary;
                result.OldLocation = entity.OldLocation;
                result.OldSection = entity.OldSection;
                result.OldPosition = entity.OldPosition;
                result.OldLevel = entity.OldLevel;
                result.OldEmployeeGradeCode = entity.OldEmployeeGradeCode;
                result.NewLocation = entity.NewLocation;
                result.NewSection = entity.NewSection;
                result.NewPosition = entity.NewPosition;
                result.NewLevel = entity.NewLevel;
                result.NewEmployeeGradeCode = entity.NewEmployeeGradeCode;
                result.EmployeeName = ApplicationContext.AppConfiguration.IsArabic? entity.EmployeeCodeNavigation?.Arabic_Name: entity.EmployeeCodeNavigation?.Name;
                result.PositionName = ApplicationContext.AppConfiguration.IsArabic? entity.NewPositionCodeNavigation?.Arabic_Name: entity.NewPositionCodeNavigation?.Name;
                result.OldLocationName = ApplicationContext.AppConfiguration.IsArabic? entity.OldLocationCodeNavigation?.Arabic_Name: entity.OldLocationCodeNavigation?.Name;
                result.OldSectionName = ApplicationContext.AppConfiguration.IsArabic? entity.OldSectionCodeNavigation?.Arabic_Name: entity.OldSectionCodeNavigation?.Name;
                result.OldPositionName = ApplicationContext.AppConfiguration.IsArabic? entity.OldPositionCodeNavigation?.Arabic_Name: entity.OldPositionCodeNavigation?.Name;
                result.OldLevelName = ApplicationContext.AppConfiguration.IsArabic? entity.OldLevelCodeNavigation?.Arabic_Name: entity.OldLevelCodeNavigation?.Name;
                result.OldEmployeeGradeName = ApplicationContext.AppConfiguration.IsArabic? entity.OldEmployeeGradeCodeNavigation?.Arabic_Name: entity.OldEmployeeGradeCodeNavigation?.Name;
                result.NewLocationName = ApplicationContext.AppConfiguration.IsArabic? entity.NewLocationCodeNavigation?.Arabic_Name: entity.NewLocationCodeNavigation?.Name;
                result.NewSectionName = ApplicationContext.AppConfiguration.IsArabic? entity.NewSectionCodeNavigation?.Arabic_Name: entity.NewSectionCodeNavigation?.Name;
                result.NewPositionName = ApplicationContext.AppConfiguration.IsArabic? entity.NewPositionCodeNavigation?.Arabic_Name: entity.NewPositionCodeNavigation?.Name;
                result.NewLevelName = ApplicationContext.AppConfiguration.IsArabic? entity.NewLevelCodeNavigation?.Arabic_Name: entity.NewLevelCodeNavigation?.Name;
                result.NewEmployeeGradeName = ApplicationContext.AppConfiguration.IsArabic? entity.NewEmployeeGradeCodeNavigation?.Arabic_Name:entity.NewEmployeeGradeCodeNavigation?.Name;
                
            }
            else if (employeeCode > 0)
            {
                // For a new promotion both the Old and New fields start as the employee's current
                // location, section, position, level and grade, so the user edits only what
                // changes.
                var entity = _unitOfWork.EmployeeRepo.GetById(employeeCode) ?? throw new CustomException(HRCommonRes.NotExistdata);
                result.HiringDate = entity.HiringDate;
                result.Position = entity.PositionCode;
                // Bands of 3000 and 500 give an old salary of 3500; NewAmount equals Amount on
                // this path.
                result.OldSalary = salaryDetailOlds.Sum(p=>p.NewAmount);
                result.OldLocation = entity.LocationCode;
                result.OldSection = entity.SectionCode;
                result.OldPosition = entity.PositionCode;
                result.OldLevel = entity.LevelCode;
                result.OldEmployeeGradeCode = entity.EmployeeGradeCode;
                result.NewLocation = entity.LocationCode;
                result.NewSection = entity.SectionCode;
                result.NewPosition = entity.PositionCode;
                result.NewLevel = entity.LevelCode;
                result.NewEmployeeGradeCode = entity.EmployeeGradeCode;
                result.EmployeeName = ApplicationContext.AppConfiguration.IsArabic? entity.Arabic_Name: entity.Name;
                result.PositionName = ApplicationContext.AppConfiguration.IsArabic? entity.PositionCodeNavigation?.Arabic_Name: entity.PositionCodeNavigation?.Name;
                result.OldLocationName = ApplicationContext.AppConfiguration.IsArabic? entity.LocationCodeNavigation?.Arabic_Name: entity.LocationCodeNavigation?.Name;
                result.OldSectionName = ApplicationContext.AppConfiguration.IsArabic? entity.SectionCodeNavigation?.Arabic_Name: entity.SectionCodeNavigation?.Name;
                result.OldPositionName = ApplicationContext.AppConfiguration.IsArabic? entity.PositionCodeNavigation?.Arabic_Name: entity.PositionCodeNavigation?.Name;
                result.OldLevelName = ApplicationContext.AppConfiguration.IsArabic? entity.LevelCodeNavigation?.Arabic_Name: entity.LevelCodeNavigation?.Name;
                result.OldEmployeeGradeName = ApplicationContext.AppConfiguration.IsArabic? entity.EmployeeGradeCodeNavigation?.Arabic_Name: entity.EmployeeGradeCodeNavigation?.Name;
                result.NewLocationName = ApplicationContext.AppConfiguration.IsArabic? entity.LocationCodeNavigation?.Arabic_Name: entity.LocationCodeNavigation?.Name;
                result.NewSectionName = ApplicationContext.AppConfiguration.IsArabic? entity.SectionCodeNavigation?.Arabic_Name: entity.SectionCodeNavigation?.Name;
                result.NewPositionName = ApplicationContext.AppConfiguration.IsArabic? entity.PositionCodeNavigation?.Arabic_Name: entity.PositionCodeNavigation?.Name;
                result.NewLevelName = ApplicationContext.AppConfiguration.IsArabic? entity.LevelCodeNavigation?.Arabic_Name: entity.LevelCodeNavigation?.Name;
                result.NewEmployeeGradeName = ApplicationContext.AppConfiguration.IsArabic? entity.EmployeeGradeCodeNavigation?.Arabic_Name: entity.EmployeeGradeCodeNavigation?.Name;
            }
            else
            {
                // Neither code given: a blank DTO is returned without the salary lines built
                // above.
                return new PromotionSelectDto();
            }
            return result;
        }
        /// <summary>
        /// Passing promotionCode 0 sends GetPromotion down the employee branch.
        /// </summary>
        public PromotionSelectDto GetPromotionForNew(int employeeCode)
        {
            return GetPromotion(0, employeeCode);
        }
        /// <summary>
        /// employeeCode 0 makes the salary lines come from the stored promotion itself.
        /// </summary>
        public PromotionSelectDto GetPromotion(int promotionCode)
        {
            return GetPromotion(promotionCode, 0);
        }

        /// <summary>
        /// Pages the repository's search; names follow the Arabic setting.
        /// </summary>
        public PagingResult<PromotionSelectDto> SearchPromotions(SearchPromotionModel search)
        {
            var isArabic = ApplicationContext.AppConfiguration.IsArabic;
            return _unitOfWork.PromotionRepository.SearchPromotions(search).Select(p => new PromotionSelectDto
            {
                PromotionCode = p.PromotionCode,
                Serial = p.Serial,
                EmployeeCode = p.EmployeeCode,
                EmployeeName = isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name,
                PromotionReasonCode = p.PromotionReasonCode,
                PromotionDate = p.PromotionDate,
                PromotionDateHijri = p.PromotionDateHijri,
                IncreasesAmount = p.IncreasesAmount,
                OldSalary = p.OldSalary,
                NewSalary = p.NewSalary,
                Closed = p.Closed,
                IsEditable = p.IsEditable
            }).ToPagingResult(search.PagingRequest);
        }

        /// <summary>
        /// The modifier and date are set on the entity before it is removed and committed. Payroll
        /// is synced only after the commit succeeds, using the removed entity, and the commit's
        /// result is returned.
        /// </summary>
        public int Remove(int id, int actionBy, DateTime actionDate)
        {
            _unitOfWork.LogData = LogData;
            var entity = _unitOfWork.PromotionRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            entity.Audit.ModifiedBy = actionBy;
            entity.Audit.ModificationDate = actionDate;

            _unitOfWork.PromotionRepository.Remove(entity);
            var r = _unitOfWork.Commit();

            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                SyncPromotion.SyncDelete(entity);
            }


            return r;
        }

        /// <summary>
        /// id 0 adds a promotion; any other id updates that stored promotion and throws
        /// CustomException if it is missing. Returns the sum of both commits and writes the saved
        /// key back into model.PromotionCode.
        /// </summary>
        public int Save(PromotionSelectDto model, int id = 0)
        {
            _unitOfWork.LogData = LogData;
            ValidateBeforeSave(model);

            // Supplied lines override the client's totals: Amounts 3000 and 500 with NewAmounts
            // 3300 and 500 give OldSalary 3500 and NewSalary 3800. Without lines the model's own
            // totals stay.
            if (model.SalaryDetailOlds != null)
            {
                model.NewSalary = model.SalaryDetailOlds.Sum(p => p.NewAmount);
                model.OldSalary = model.SalaryDetailOlds.Sum(p => p.Amount);
            }
            // For updates the DTO is mapped onto the loaded entity, so fields the map does not set
            // keep their stored values.
            var toSave = id == 0 ? _mapper.Map<PromotionSelectDto, Promotion>(model): _mapper.Map<PromotionSelectDto, Promotion>(model, _unitOfWork.PromotionRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata));


            // The serial is read on its own connection before the transaction scope opens.
            if (id == 0)
                toSave.Serial = GetNextSerial();

            int r = 0;
            // Both commits and the ClosePreviousOpen call share one ambient transaction, so they
            // persist together or not at all.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required))
            {
                if (id == 0)
                {
                    _unitOfWork.PromotionRepository.Add(toSave);
                }
                else
                {
                    toSave.PromotionCode = id;
                    _unitOfWork.PromotionRepository.Edit(toSave);
                }
                // This commit gives a new row its PromotionCode, which ValidateAfterAdd needs, so
                // it must come first.
                r = _unitOfWork.Commit();

                if (id == 0)
                {
                    ValidateAfterAdd(toSave);
                }
                // Persists whatever ClosePreviousOpen changed; r adds both commit counts.
                r = r + _unitOfWork.Commit();

                model.PromotionCode = toSave.PromotionCode;
                scope.Complete();
            }

            // Runs after the scope is disposed, so payroll only sees committed data, and a failure
            // here does not undo the saved promotion.
            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                SyncPromotion.SyncWithPayRoll(toSave, id == 0 );
            }



            return r;
        }


        /// <summary>
        /// One more than the largest serial read as a number, or 1 when the table is empty; a
        /// maximum of 12 gives 13. Every stored Serial must convert to FLOAT for the query to run.
        /// </summary>
        public double GetNextSerial()
        {
            using (SqlConnection conn = new(GetConnectionByConfig()))
            {
                // Open the connection
                conn.Open();
                string sql = "SELECT ISNULL(MAX(CAST(Serial AS FLOAT)), 0) + 1 FROM Promotions;";
                double serial = conn.QuerySingle<double>(sql);
                return serial;
            }
        }

        /// <summary>
        /// The config value decides the source: true reads from the payroll connection, false from
        /// the branch connection.
        /// </summary>
        private string GetConnectionByConfig()
        {
            var readTimeAttendance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                .GetConfigParameterValueByKey("ReadTimeAttandancePayRoll"));

            return readTimeAttendance ? ApplicationContext.ConnectionManager.PayrollConnectionString : ApplicationContext.ConnectionManager.BranchConnectionString;
        }

    /// <summary>
    /// Runs before mapping or any write. A promotion date equal to or before the last closing date
    /// is rejected, and a promotion reason is required. A model carrying a PromotionCode must point
    /// to an editable promotion; a model without one is set open and editable before mapping.
    /// </summary>
    private void ValidateBeforeSave(PromotionSelectDto model)
        {
            var lastClosingDate = GetLastClosingDate();

            if (model.PromotionDate <= lastClosingDate)
            {
                throw new CustomException(string.Format(ValidatorRes.PromotionDateMustBeAfterLastClosingDate, $"{lastClosingDate:dd/MM/yyyy}"));
            }

            if (model.PromotionReasonCode == null)
            {
                throw new CustomException(ValidatorRes.PromotionReasonCodeRequired);
            }

            if (model.PromotionCode != null)
            {
                var entity = _unitOfWork.PromotionRepository.GetById(model.PromotionCode.GetValueOrDefault()) ?? throw new CustomException(HRCommonRes.NotExistdata);
                if (!entity.IsEditable)
                {
                    throw new CustomException(CommonRes.DataNotEditable);
                }
            }
            else
            {
                model.Closed = false;
                model.IsEditable = true;
            }
        }

        /// <summary>
        /// Called only for new promotions, after the first commit so PromotionCode is set; a
        /// missing EmployeeCode is passed as 0.
        /// </summary>
        private void ValidateAfterAdd(Promotion entity)
        {
            _unitOfWork.PromotionRepository.ClosePreviousOpen(entity.SystemType, entity.EmployeeCode.GetValueOrDefault(), entity.PromotionCode, entity.Audit.CreatedBy, entity.Audit.CreationDate);
        }

        /// <summary>
        /// True when the employee has any promotion of this system type whose Closed equals false.
        /// </summary>
        public bool CheckExistingOpenItem(int employeeCode, int systemType)
        {
            return _unitOfWork.PromotionRepository.FindBy(p => p.Closed == false && p.SystemType == systemType && p.EmployeeCode == employeeCode).Any();
        }
        #endregion
    }
}

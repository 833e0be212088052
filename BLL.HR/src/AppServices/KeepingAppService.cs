/*
 * Serves employee custody records with the same pattern: reads use the unit of work's repository,
 * while writes copy LogData, commit, then optionally mirror to payroll. Save rejects a second
 * record for the same employee, start day and type, and on add also rejects a serial already
 * stored. The serial check runs raw SQL with Dapper on a connection picked by configuration,
 * outside the unit of work.
 */
using AutoMapper;
using System.Data.SqlClient;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using DAL.HR.IRepositories;
using Models.HR;
using Models.HR.Resource;
using DALTATO.Exceptions;
using Dapper;
using SharedKernel.Global;

namespace BLL.HR.AppServices
{
    /// <summary>
    /// Passes the same unit of work and mapper to HRCommonAppService, whose GetNextSerial overload
    /// is used below, and keeps its own references too.
    /// </summary>
    public class KeepingAppService : HRCommonAppService, IKeepingAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public KeepingAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<KeepingGridDto> GetAll()
        {
            var list = _unitOfWork.KeepingRepository.GetAll();
            return _mapper.Map<List<KeepingGridDto>>(list);
        }

        public PagingResult<KeepingGridDto> GetAllSearch(KeepingSearchDto search)
        {
            var data = _unitOfWork.KeepingRepository.GetAllQueryable();
            // Quick search text matches either employee name or the serial; otherwise the employee
            // filter applies when given.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                data = data.Where(p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                    p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString().Contains(search.SrchQuickSearch));
            }
            else
            {
                data = data.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode);
            }

            var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
            return data.Select(p => new KeepingGridDto
            {
                KeepingCode = p.KeepingCode,
                Serial = p.Serial,
                EmployeeName = p.EmployeeCodeNavigation == null ? string.Empty : string.Format("{0}-{1}", p.EmployeeCode, isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name),
                KeepingTypeName = p.KeepingTypeCodeNavigation == null ? string.Empty :
                    string.Format("{0} - {1}", p.KeepingTypeCodeNavigation.Serial, isArabic ? p.KeepingTypeCodeNavigation.Arabic_Name : p.KeepingTypeCodeNavigation.Name),
                FromDate = p.FromDate,
                KeepingValue = p.KeepingValue.GetValueOrDefault(),
                Retrieve = p.Retrieve.GetValueOrDefault(),
                RetrieveDate = p.RetrieveDate,
                KeepingDescriptionNumber = p.KeepingDescriptionNumber,
            }).ToPagingResult(search.PagingRequest);
        }

        public KeepingDto GetById(int id)
        {
            var entity = _unitOfWork.KeepingRepository.GetById(id);
            if (entity != null)
            {
                return _mapper.Map<KeepingDto>(entity);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _unitOfWork.KeepingRepository.GetById(id);
            if (entity == null)
            {
                throw new CustomException(HRCommonRes.NotExistdata);
            }
            _unitOfWork.KeepingRepository.Remove(entity);
            var recordAffected = _unitOfWork.Commit();

            // Unlike health cards, the payroll delete is keyed only by the serial, read from the
            // entity loaded before removal.
            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                SyncWithPayRoll.HR.SyncKeepingWithPayRoll.SyncDeleteKeeping(entity.Serial);
            }

            return recordAffected;
        }

        public int Save(KeepingSaveDto model, int? id = null)
        {
            _unitOfWork.LogData = LogData;
            var entity = _mapper.Map<KeepingSaveDto, Keeping>(model);
            // Runs before the serial check, so a same-day, same-type clash is reported even when
            // the serial is also taken.
            CheckValidation(id, entity);

            if (id == null)
            {
                // The serial is checked only on add; an edit keeps whatever serial the model
                // carries unchecked.
                if (CheckSerialExist(model.Serial))
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                _unitOfWork.KeepingRepository.Add(entity);

            }
            else
            {
                entity.KeepingCode = id.Value;
                _unitOfWork.KeepingRepository.Edit(id.Value, entity);
            }

            var recordAffected = _unitOfWork.Commit();

            // Copies the committed key, including one generated on add, back into the caller's
            // model.
            model.KeepingCode = entity.KeepingCode;

            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                SyncWithPayRoll.HR.SyncKeepingWithPayRoll.SyncWithPayRoll(entity, id == null);
            }
            return recordAffected;
        }
        private void CheckValidation(int? id, Keeping entity)
        {
            // For an add, id is null and GetValueOrDefault gives 0, so every record except one
            // keyed 0 counts; for an edit the record itself is excluded. Editing record 7 passes
            // unless another record has the same employee, day and type. Only the date part is
            // compared, so different times on one day still clash.
            var sameDayKeepingExists = _unitOfWork.KeepingRepository
                .GetAllQueryable().Where(p => p.EmployeeCode == entity.EmployeeCode &&
                p.FromDate.Date == entity.FromDate.Date &&
               p.KeepingTypeCode == entity.KeepingTypeCode &&
               p.KeepingCode != id.GetValueOrDefault()).Any();
            if (sameDayKeepingExists)
            {
                throw new CustomException(HRCommonRes.MsgEmployeeHaveKeepinginSameDateAndSameType);

            }
        }

        /// <summary>
        /// Opens its own SqlConnection on the database chosen by GetConnectionByConfig and returns
        /// true when any Keeping row has the serial, which is sent as a parameter.
        /// </summary>
        public bool CheckSerialExist(int serial)
        {
            using var connection = new SqlConnection(GetConnectionByConfig());
            connection.Open();
            string query = " SELECT CASE " +
                " WHEN EXISTS (SELECT 1 FROM Keeping WHERE Serial = @Serial) THEN CAST(1 AS BIT) " +
                " ELSE CAST(0 AS BIT) END";
            return connection.QuerySingle<bool>(query, new { Serial = serial });
        }

        public int GetNextSerial()
        {
            // Casts the base class result for table Keeping and column Serial to int.
            return (int)GetNextSerial("Keeping", "Serial", "Serial");
        }

        public List<KeepingGridDto> GetKeepingByEmployeeCode(int employeeCode)
        {
            var data = _unitOfWork.KeepingRepository.GetAllQueryable()
                    .Where(x=>x.EmployeeCode== employeeCode);

            var isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
            // Missing employee or type navigations give empty names, and null value and retrieve
            // amounts become 0. Labels join code or serial and name with a dash, using Arabic
            // names when the current language is Arabic.
            var keepings = data.Select(p => new KeepingGridDto
            {
                KeepingCode = p.KeepingCode,
                Serial = p.Serial,
                EmployeeName = (p.EmployeeCodeNavigation == null
                             ? string.Empty
                             : string.Format("{0}-{1}",
                                p.EmployeeCode,
                                (isArabic ? p.EmployeeCodeNavigation.Arabic_Name : p.EmployeeCodeNavigation.Name))),
                KeepingTypeName = (p.KeepingTypeCodeNavigation == null ? string.Empty :
                                string.Format("{0} - {1}", p.KeepingTypeCodeNavigation.Serial, (isArabic ? p.KeepingTypeCodeNavigation.Arabic_Name : p.KeepingTypeCodeNavigation.Name))),
                FromDate = p.FromDate,
                KeepingValue = p.KeepingValue.GetValueOrDefault(),
                Retrieve = p.Retrieve.GetValueOrDefault(),
                RetrieveDate = p.RetrieveDate,
                KeepingDescriptionNumber = p.KeepingDescriptionNumber,
            }).ToList();

            if (!keepings.Any())
            {
                keepings = new List<KeepingGridDto>();
            }

            return keepings;
        }

        private string GetConnectionByConfig()
        {
            bool isHaveRealTimeAttendancePayRoll = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(
                               "ReadTimeAttandancePayRoll"));
            // A true ReadTimeAttandancePayRoll setting selects the payroll connection string,
            // otherwise the branch one; a null setting reads as false.
            return isHaveRealTimeAttendancePayRoll ? ApplicationContext.ConnectionManager.PayrollConnectionString : ApplicationContext.ConnectionManager.BranchConnectionString;
        }
        
    }
}

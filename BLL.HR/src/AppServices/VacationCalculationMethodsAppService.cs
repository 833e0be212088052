/*
 * Reads, searches, loads, saves and removes vacation calculation methods through a shared unit of
 * work, using AutoMapper to convert between entities and DTOs. Save and Remove first copy LogData
 * onto the unit of work. They then stage changes to the method and to its annual discount and
 * detail child rows, and persist everything with a single Commit call. Serials are checked for
 * duplicates on insert, and the next serial is proposed as the highest numeric serial plus one.
 * GetById adds a holiday count that GetHolidayCount reads with raw SQL through Dapper, outside the
 * unit of work.
 */
using AutoMapper;
using DAL.HR;
using DAL.HR.Entities;
using Dapper;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Dapper;
using DALTATO.Exceptions;

namespace BLL.HR.AppServices
{
    public class VacationCalculationMethodsAppService : _IAppServices.IVacationCalculationMethodsAppService, _IAppServices.ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Whatever value this holds when Save or Remove runs is what those methods hand to the
        /// unit of work.
        /// </summary>
        public LogData LogData { get; set; }

        public VacationCalculationMethodsAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<VacationCalculationMethodsGridDto> GetAll()
        {
            var resultList = _unitOfWork.VacationCalculationMethodsRepository.GetAll();

            return _mapper.Map<List<VacationCalculationMethodsGridDto>>(resultList);
        }
        public PagingResult<VacationCalculationMethodsGridDto> GetAllSearch(QuickSearchDto search)
        {
            IQueryable<VacationCalculationMethods> query = _unitOfWork.VacationCalculationMethodsRepository.GetAllQueryable();

            // Inside this guard the WhereIf condition is always true. An empty search text skips
            // filtering, so every row is paged.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                // Names match by substring, but the serial must match exactly: "1" finds serial
                // "1" but not "12", unless a name contains "1".
                query = query.WhereIf(search.IsQuickSearch && (!string.IsNullOrEmpty(search.SrchQuickSearch)),
                    p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)
                    || p.Serial.ToString() == search.SrchQuickSearch).AsQueryable();
            }

            // Paging runs after the filter is composed, so it sees only matching rows.
            var resultList = query.ToPagingResult(search.PagingRequest);

            return _mapper.Map<PagingResult<VacationCalculationMethodsGridDto>>(resultList);
        }

        public VacationCalculationMethodsDto GetById(byte id)
        {
            var item = _unitOfWork.VacationCalculationMethodsRepository.GetById(id);

            // A missing record raises CustomException with the not-exist message instead of
            // returning null.
            if (item is null)
                throw new CustomException(HRCommonRes.NotExistdata);

            VacationCalculationMethodsDto resultItem = _mapper.Map<VacationCalculationMethodsDto>(item);
            // The holiday count is not stored on the entity, so it is recomputed on every call. It
            // is 0 if the query fails.
            resultItem.NumberOfOfficialHolidays = GetHolidayCount();

            return resultItem;
        }

        public IList<VacationCalculationMethodsListDto> GetList()
        {
            // A null Closed value counts as open. The ToList before Select builds the display text
            // in memory, so serial 3 with name Annual becomes "3 - Annual".
            return _unitOfWork.VacationCalculationMethodsRepository.GetAllQueryable()
                .Where(x => x.Closed == false || x.Closed == null).ToList()
                .Select(s => new VacationCalculationMethodsListDto
                {
                    VacationCalcCode = s.VacationCalcCode,
                    Name = s.Serial + " - " + s.Name,
                    Arabic_Name = s.Serial + " - " + s.Arabic_Name,
                }).ToList();
        }

        public int Remove(byte id)
        {
            // LogData is copied before any change is staged so the unit of work holds it when
            // Commit runs.
            _unitOfWork.LogData = LogData;

            //database remove
            var item = (_unitOfWork.VacationCalculationMethodsRepository.GetById(id)) ?? throw new CustomException(HRCommonRes.NotExistdata);

            // Child rows are staged for deletion along with the parent, and all of them go in the
            // one Commit. A null navigation is skipped by the ?? false.
            if (item.VacationCalculationMethodsAnnualDiscountNavigation?.Any() ?? false)
            {
                _unitOfWork.VacationCalculationMethodsAnnualDiscountRepository.RemoveRange(item.VacationCalculationMethodsAnnualDiscountNavigation);
            }

            if (item.VacationCalculationMethodsDetailNavigation?.Any() ?? false)
            {
                _unitOfWork.VacationCalculationMethodsDetailRepository.RemoveRange(item.VacationCalculationMethodsDetailNavigation);
            }

            _unitOfWork.VacationCalculationMethodsRepository.Remove(item);

            return _unitOfWork.Commit();
        }

        /// <summary>
        /// A null id means insert. A value means update of the method with that code.
        /// </summary>
        public int Save(VacationCalculationMethodsDto model, byte? id)
        {
            _unitOfWork.LogData = LogData;

            var item = _mapper.Map<VacationCalculationMethodsDto, VacationCalculationMethods>(model);

            if (!id.HasValue)
            {
                // On insert, a serial already in use raises CustomException with the serial in its
                // message.
                if (CheckSerial(model.Serial))
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                if (_unitOfWork.VacationCalculationMethodsRepository.GetAll().Any(p => p.Serial == model.Serial))
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                // Child collections are added to their own repositories explicitly, after the
                // parent.
                _unitOfWork.VacationCalculationMethodsRepository.Add(item);

                if (item.VacationCalculationMethodsAnnualDiscountNavigation?.Any() ?? false)
                {
                    _unitOfWork.VacationCalculationMethodsAnnualDiscountRepository.AddRange(item.VacationCalculationMethodsAnnualDiscountNavigation);
                }

                if (item.VacationCalculationMethodsDetailNavigation?.Any() ?? false)
                {
                    _unitOfWork.VacationCalculationMethodsDetailRepository.AddRange(item.VacationCalculationMethodsDetailNavigation);
                }
            }
            else
            {
                //Bind
                item.VacationCalcCode = id.Value;

                //database Edit
                _unitOfWork.VacationCalculationMethodsRepository.Edit(id.Value, item);

                //Annual Discount
                if (item.VacationCalculationMethodsAnnualDiscountNavigation?.Any() ?? false)
                {
                    // Each incoming row is pointed at the edited code so it attaches to this
                    // method.
                    foreach (var vc in (item.VacationCalculationMethodsAnnualDiscountNavigation))
                    {
                        vc.VacationCalcCode = item.VacationCalcCode;
                    }

                    //delete old 
                    _unitOfWork.VacationCalculationMethodsAnnualDiscountRepository.RemoveRange(
                        _unitOfWork.VacationCalculationMethodsAnnualDiscountRepository.GetAll()
                            .Where(x => x.VacationCalcCode == id)
                            .ToList());

                    //add new 
                    _unitOfWork.VacationCalculationMethodsAnnualDiscountRepository.AddRange(item.VacationCalculationMethodsAnnualDiscountNavigation);
                }

                // Detail rows follow the same replace-all rule as the annual discount rows above.
                if (item.VacationCalculationMethodsDetailNavigation?.Any() ?? false)
                {
                    foreach (var itemDetl in (item.VacationCalculationMethodsDetailNavigation))
                    {
                        itemDetl.VacationCalcCode = item.VacationCalcCode;
                    }

                    //delete old 
                    _unitOfWork.VacationCalculationMethodsDetailRepository.RemoveRange(
                        _unitOfWork.VacationCalculationMethodsDetailRepository.GetAll()
                            .Where(x => x.VacationCalcCode == id)
                            .ToList());

                    //add new 
                    _unitOfWork.VacationCalculationMethodsDetailRepository.AddRange(item.VacationCalculationMethodsDetailNavigation);
                }
            }

            int result = _unitOfWork.Commit();

            // The key is written back to the model after Commit, so on insert the caller can read
            // the code assigned to the new record.
            model.VacationCalcCode = item.VacationCalcCode;

            return result;
        }

        public string GetNextSerial()
        {
            // Non-numeric serials are ignored. For "1", "7" and "A3" the maximum is 7, so "8" is
            // returned. With no rows, DefaultIfEmpty gives 0 and the result is "1".
            var maxNumericSerial = _unitOfWork.VacationCalculationMethodsRepository.GetAll()
                .Select(x => x.Serial)
                .Where(s => int.TryParse(s, out _))
                .Select(s => int.Parse(s))
                .DefaultIfEmpty(0)
                .Max();

            int nextSerial = maxNumericSerial + 1;

            return nextSerial.ToString();
        }

        public bool CheckSerial(string serial)
        {
            // Comparison is exact string equality on Serial.
            return _unitOfWork.VacationCalculationMethodsRepository.GetAll().Any(p => p.Serial == serial);
        }

        /// <summary>
        /// Counts HolidaysMap rows for the latest Pyear found in Closing, using the branch
        /// connection. Any exception yields 0, so a failure looks the same as a year with no
        /// holidays.
        /// </summary>
        public static int GetHolidayCount()
        {
            try
            {
                const string sql = @"SELECT COUNT(*) FROM HolidaysMap WHERE MyYear = (SELECT MAX(Pyear) FROM Closing)";

                var connStr = ApplicationContext.ConnectionManager.BranchConnectionString;

                // FirstOrDefault returns 0 if the query produces no row.
                return DapperDataLayer.Query<int>(connStr, sql, null).FirstOrDefault();
            }
            catch (Exception)
            {
                //for prevent break behavior 
                return 0;
            }
        }
    }
}

/*
 * Serves the payroll group reference records through the injected unit of work, converting between
 * entities and DTOs with AutoMapper. Reads return all rows, a page filtered by quick search, one
 * record by its int key, or the open records. Remove and Save pass the caller-set LogData to the
 * unit of work before calling Commit. Save refuses a reused serial when adding a record.
 * GetNextSerial and CheckSerial help a caller choose a serial that passes that check.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;

namespace BLL.HR.AppServices
{
    public class PayrollGroupAppService : IPayrollGroupAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Set by the caller; Remove and Save copy it to the unit of work ahead of their Commit.
        /// </summary>
        public LogData LogData { get; set; }

        public PayrollGroupAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<PayrollGroupGridDto> GetAll()
        {
            var PayrollGroupResult = _unitOfWork.PayrollGroupRepository.GetAll();
            var data = _mapper.Map<List<PayrollGroupGridDto>>(PayrollGroupResult);
            return data;
        }

        public PagingResult<PayrollGroupGridDto> GetAllSearch(QuickSearchDto search)
        {
            var lstResult = _unitOfWork.PayrollGroupRepository.GetAllQueryable();
            // The filter runs only with quick search on and non-empty text. It matches names by
            // substring and the serial only as an exact string.
            if (search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch))
            {
                lstResult = lstResult.WhereIf(search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch), p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString() == search.SrchQuickSearch).AsQueryable();
            }
            var result = lstResult.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<PayrollGroupGridDto>>(result);
        }

        public PayrollGroupDto GetById(int id)
        {
            var payrollGroupResult = _unitOfWork.PayrollGroupRepository.GetById(id);

            if (payrollGroupResult != null)
            {
                return _mapper.Map<PayrollGroupDto>(payrollGroupResult);
            }
            // A missing record raises CustomException rather than yielding null.
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<PayrollGroupListDto> GetList()
        {
            // Only records whose Closed is false are returned. Their list shape comes from the
            // AutoMapper profile for PayrollGroupListDto.
            var query = _unitOfWork.PayrollGroupRepository.GetAllQueryable()
              .Where(x => x.Closed == false);
            var data = _mapper.Map<IList<PayrollGroupListDto>>(query);
            return data;
        }


        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var PayrollGroup = _unitOfWork.PayrollGroupRepository.GetById(id);
            if (PayrollGroup == null)
                throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.PayrollGroupRepository.Remove(PayrollGroup);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// A missing id adds a record after checking the serial is unused. A given id edits that
        /// record without checking the serial.
        /// </summary>
        public int Save(PayrollGroupDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var PayrollGroup = _mapper.Map<PayrollGroupDto, PayrollGroup>(model);
            if (!id.HasValue)
            {
                var isserialUsed = _unitOfWork.PayrollGroupRepository.GetAll().Any(p => p.Serial == model.Serial);
                if (isserialUsed)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }
                _unitOfWork.PayrollGroupRepository.Add(PayrollGroup);
            }
            else
            {
                // Sets the key from id so the edit targets the requested record regardless of the
                // DTO's key.
                PayrollGroup.PayrollGroupCode = id.GetValueOrDefault();
                _unitOfWork.PayrollGroupRepository.Edit(id.GetValueOrDefault(), PayrollGroup);
            }
            var result = _unitOfWork.Commit();
            // Copies the key back after Commit so the caller sees the saved record's key on model.
            model.PayrollGroupCode = PayrollGroup.PayrollGroupCode;
            return result;
        }

        public string GetNextSerial()
        {
            // Serials that fail int parsing are dropped, and an empty set counts as 0. "3", "9"
            // and "G1" produce "10", and no numeric serials produce "1".
            var nextSerial = _unitOfWork.PayrollGroupRepository
                .GetAll()
                .Select(x => x.Serial)
                .Where(s => int.TryParse(s, out _)) // Ensure it's numeric
                .Select(s => int.Parse(s))
                .DefaultIfEmpty(0)
                .Max() + 1;
            return nextSerial.ToString();
        }

        /// <summary>
        /// True when an existing record has exactly this serial. It is the same test Save uses to
        /// reject new records.
        /// </summary>
        public bool CheckSerial(string serial)
        {
            return _unitOfWork.PayrollGroupRepository.GetAll().Any(p => p.Serial == serial);


        }
    }
}

/*
 * Serves the marital status reference records through the injected unit of work, converting
 * between entities and DTOs with AutoMapper. Reads return all rows, a page filtered by quick
 * search, one record by its byte key, or the open records as labelled pick-list items. Remove and
 * Save hand the caller-set LogData to the unit of work before calling Commit. GetNextSerial
 * proposes a serial that Save's reuse check for new records will accept, as long as no other
 * record takes it first.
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
    public class MaritalStatusAppService : IMaritalStatusAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Assigned by the caller; copied onto the unit of work by Remove and Save so the Commit
        /// they trigger carries it.
        /// </summary>
        public LogData LogData { get; set; }

        public MaritalStatusAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<MaritalStatusGridDto> GetAll()
        {
            var MaritalStatusResult = _unitOfWork.MaritalStatusRepository.GetAll();
            var data = _mapper.Map<List<MaritalStatusGridDto>>(MaritalStatusResult);
            return data;
        }

        public PagingResult<MaritalStatusGridDto> GetAllSearch(QuickSearchDto search)
        {
            var lstResult = _unitOfWork.MaritalStatusRepository.GetAllQueryable();
            // Applies only when quick search is on and the text is non-empty. Names match on a
            // substring, and the serial must match the whole text.
            if (search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch))
            {
                lstResult = lstResult.WhereIf(search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch), p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString() == search.SrchQuickSearch).AsQueryable();
            }
            var result = lstResult.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<MaritalStatusGridDto>>(result);
        }

        public MaritalStatusDto GetById(byte id)
        {
            var maritalresult = _unitOfWork.MaritalStatusRepository.GetById(id);

            if (maritalresult != null)
            {
                return _mapper.Map<MaritalStatusDto>(maritalresult);
            }
            // Throws CustomException when no record has this key.
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<MaritalStatusListDto> GetList()
        {
            // Closed records are excluded, and labels are built as serial, a dash, then the name,
            // so serial "2" and name "Married" give "2 - Married".
            return _unitOfWork.MaritalStatusRepository.GetAllQueryable().Where(x => x.Closed == false).Select(s => new MaritalStatusListDto { MaritalCode = s.MaritalCode, Name = s.Serial + " - " + s.Name, Arabic_Name = s.Serial + " - " + s.Arabic_Name }).ToList();
        }

        public int Remove(byte id)
        {
            _unitOfWork.LogData = LogData;
            var maritalstatus = _unitOfWork.MaritalStatusRepository.GetById(id);
            if (maritalstatus == null)
                throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.MaritalStatusRepository.Remove(maritalstatus);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// A null id means insert, checked for serial reuse. Any other id means an edit of that
        /// record, with no serial check.
        /// </summary>
        public int Save(MaritalStatusDto model, byte? id)
        {
            _unitOfWork.LogData = LogData;
            var maritalstatus = _mapper.Map<MaritalStatusDto, MaritalStatus>(model);
            if (!id.HasValue)
            {
                var isserialUsed = _unitOfWork.MaritalStatusRepository.GetAll().Any(p => p.Serial == model.Serial);
                if (isserialUsed)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }
                _unitOfWork.MaritalStatusRepository.Add(maritalstatus);
            }
            else
            {
                // Overwrites the mapped key with id so Edit updates the requested record.
                maritalstatus.MaritalCode = id.GetValueOrDefault();
                _unitOfWork.MaritalStatusRepository.Edit(id.GetValueOrDefault(), maritalstatus);
            }
            var result = _unitOfWork.Commit();
            // Copied after Commit so the caller's model ends up with the saved record's key.
            model.MaritalCode = maritalstatus.MaritalCode;
            return result;
        }

        public string GetNextSerial()
        {
            // Non-numeric serials are ignored and DefaultIfEmpty makes an empty set count as 0.
            // Serials "1" and "4" give "5", and none at all gives "1".
            var nextSerial = _unitOfWork.MaritalStatusRepository
                .GetAll()
                .Select(x => x.Serial)
                .Where(s => int.TryParse(s, out _)) // Ensure it's numeric
                .Select(s => int.Parse(s))
                .DefaultIfEmpty(0)
                .Max() + 1;
            return nextSerial.ToString();
        }
    }
}

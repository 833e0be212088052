/*
 * Serves the Military lookup list, keyed by byte ids. Reads map entities to DTOs via AutoMapper.
 * Save and Remove copy this service's LogData onto the unit of work, stage one change and commit
 * it. Adds are refused when their Serial already exists. GetNextSerial proposes the next numeric
 * serial from the stored values.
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
    public class MilitaryAppService : IMilitaryAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public MilitaryAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<MilitaryGridDto> GetAll()
        {
            var list = _unitOfWork.MilitaryRepository.GetAll();
            var result = _mapper.Map<List<MilitaryGridDto>>(list);

            return result;
        }
        /// <summary>
        /// The name filter runs only when quick search is on and the text is non-empty. The query
        /// is then paged and mapped to grid DTOs.
        /// </summary>
        public PagingResult<MilitaryGridDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.MilitaryRepository.GetAllQueryable();


            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                     p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)
                     ).AsQueryable();
            }

            var pages = query.ToPagingResult(search.PagingRequest);
            var result = _mapper.Map<PagingResult<MilitaryGridDto>>(pages);

            return result;
        }

        public MilitaryListDto GetById(byte id)
        {
            var data = _unitOfWork.MilitaryRepository.GetById(id);
            if (data is not null)
            {
                return _mapper.Map<MilitaryListDto>(data);
            }

            throw new CustomException(HRCommonRes.NotExistdata);
        }

        /// <summary>
        /// Returns all rows with no Closed filter.
        /// </summary>
        public IList<MilitaryListDto> GetList()
        {
            var list = _unitOfWork.MilitaryRepository.GetAll();
            var result = _mapper.Map<IList<MilitaryListDto>>(list);

            return result;
        }

        public int Remove(byte id)
        {
            _unitOfWork.LogData = LogData;
            // An unknown id throws before anything is staged.
            var military = _unitOfWork.MilitaryRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.MilitaryRepository.Remove(military);
            return _unitOfWork.Commit();
        }

        public int Save(MilitaryDto model, byte? id)
        {
            _unitOfWork.LogData = LogData;
            var military = _mapper.Map<MilitaryDto, Military>(model);
            if (id is null)
            {

                // Only adds are checked: every stored record is compared with the model's Serial.
                // A match throws with that serial in the message, before anything is staged. Edits
                // skip this check.
                if (_unitOfWork.MilitaryRepository.GetAll().Any(p => p.Serial == model.Serial))
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                _unitOfWork.MilitaryRepository.Add(military);
            }

            else
            {
                // The key is forced to the id so the edit targets that record.
                military.MilitaryCode = id.Value;
                _unitOfWork.MilitaryRepository.Edit(id.Value, military);
            }

            var result = _unitOfWork.Commit();
            // Set after Commit so the caller's model carries the entity's code.
            model.MilitaryCode = military.MilitaryCode;
            return result;

        }

        /// <summary>
        /// Only serials that parse as integers count, and the others are skipped. With none,
        /// DefaultIfEmpty makes the maximum 0 and the result "1". With "4", "10" and "A7" the
        /// maximum is 10 and the result is "11".
        /// </summary>
        public string GetNextSerial()
        {
            var maxSerial = _unitOfWork.MilitaryRepository.GetAll()
            .Select(x => x.Serial)
            .Where(s => int.TryParse(s, out _))
            .Select(s => int.Parse(s))
            .DefaultIfEmpty(0)
            .Max() + 1;

            return maxSerial.ToString();
        }

    }
}

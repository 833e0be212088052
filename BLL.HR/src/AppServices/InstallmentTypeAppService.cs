/*
 * Serves the installment type reference records through the injected unit of work, with AutoMapper
 * converting between entities and DTOs. Reads return all rows, a page filtered by quick search,
 * one record by its int key, or the open records. Remove and Save pass the caller-set LogData to
 * the unit of work before calling Commit. Save rejects a serial that is already in use when adding
 * a record. GetNextSerial suggests one above the highest numeric serial, and CheckSerial lets a
 * caller test a serial before saving.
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
    public class InstallmentTypeAppService : IInstallmentTypeAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// The caller assigns this; Remove and Save copy it onto the unit of work before their
        /// Commit.
        /// </summary>
        public LogData LogData { get; set; }

        public InstallmentTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<InstallmentTypeGridDto> GetAll()
        {
            var InstallmentTypeResult = _unitOfWork.InstallmentTypeRepository.GetAll();
            var data = _mapper.Map<List<InstallmentTypeGridDto>>(InstallmentTypeResult);
            return data;
        }

        public PagingResult<InstallmentTypeGridDto> GetAllSearch(QuickSearchDto search)
        {
            var lstResult = _unitOfWork.InstallmentTypeRepository.GetAllQueryable();
            // Filtering happens only when quick search is on with non-empty text. Names match by
            // substring, while the serial must equal the text exactly.
            if (search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch))
            {
                lstResult = lstResult.WhereIf(search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch), p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString() == search.SrchQuickSearch).AsQueryable();
            }
            var result = lstResult.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<InstallmentTypeGridDto>>(result);
        }

        public InstallmentTypeDto GetById(int id)
        {
            var installmentTypeResult = _unitOfWork.InstallmentTypeRepository.GetById(id);

            if (installmentTypeResult != null)
            {
                return _mapper.Map<InstallmentTypeDto>(installmentTypeResult);
            }
            // An unknown id throws CustomException instead of returning null.
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<InstallmentTypeListDto> GetList()
        {
            // Records with Closed set are left out. The shape of each list item comes from the
            // AutoMapper profile for InstallmentTypeListDto.
            var query = _unitOfWork.InstallmentTypeRepository.GetAllQueryable()
              .Where(x => x.Closed == false);
            var data = _mapper.Map<IList<InstallmentTypeListDto>>(query);
            return data;
        }




        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            var InstallmentType = _unitOfWork.InstallmentTypeRepository.GetById(id);
            if (InstallmentType == null)
                throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.InstallmentTypeRepository.Remove(InstallmentType);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// Without an id the record is added after a serial-reuse check. With an id the existing
        /// record is edited, and no serial check is made.
        /// </summary>
        public int Save(InstallmentTypeDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var InstallmentType = _mapper.Map<InstallmentTypeDto, InstallmentType>(model);
            if (!id.HasValue)
            {
                var isserialUsed = _unitOfWork.InstallmentTypeRepository.GetAll().Any(p => p.Serial == model.Serial);
                if (isserialUsed)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }
                _unitOfWork.InstallmentTypeRepository.Add(InstallmentType);
            }
            else
            {
                // The key is forced to id so the edit applies to the requested record whatever the
                // DTO carried.
                InstallmentType.InstallmentTypeCode = id.GetValueOrDefault();
                _unitOfWork.InstallmentTypeRepository.Edit(id.GetValueOrDefault(), InstallmentType);
            }
            var result = _unitOfWork.Commit();
            // The key is copied back after Commit so the caller's model holds the saved record's
            // key.
            model.InstallmentTypeCode = InstallmentType.InstallmentTypeCode;
            return result;
        }

        public string GetNextSerial()
        {

            // Only serials that parse as int count, and an empty set counts as 0. Serials "2", "5"
            // and "X" yield "6", and no numeric serial yields "1".
            var nextSerial = _unitOfWork.InstallmentTypeRepository
                .GetAll()
                .Select(x => x.Serial)
                .Where(s => int.TryParse(s, out _)) // Ensure it's numeric
                .Select(s => int.Parse(s))
                .DefaultIfEmpty(0)
                .Max() + 1;
            return nextSerial.ToString();
        }

        /// <summary>
        /// Returns true when any record already uses exactly this serial. This is the same test
        /// Save applies to new records.
        /// </summary>
        public bool CheckSerial(string serial)
        {
            return _unitOfWork.InstallmentTypeRepository.GetAll().Any(p => p.Serial == serial);


        }
    }
}

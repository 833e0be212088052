/*
 * Serves the currency reference records, reading and writing them only through the injected unit
 * of work and converting between entities and DTOs with AutoMapper. Reads return all rows, a page
 * filtered by quick search, one record by its byte key, or the open records as labelled pick-list
 * items. Remove and Save first hand the caller-set LogData to the unit of work and then call
 * Commit. GetNextSerial is meant to pre-fill the serial that Save checks for reuse on new records.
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
    public class CurrencyAppService : ICurrencyAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Set by the caller before Remove or Save; those methods copy it onto the unit of work so
        /// the Commit they trigger carries it.
        /// </summary>
        public LogData LogData { get; set; }

        public CurrencyAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<CurrencyGridDto> GetAll()
        {
            var CurrencyResult = _unitOfWork.CurrencyRepository.GetAll();
            var data = _mapper.Map<List<CurrencyGridDto>>(CurrencyResult);
            return data;
        }

        public PagingResult<CurrencyGridDto> GetAllSearch(QuickSearchDto search)
        {
            var lstResult = _unitOfWork.CurrencyRepository.GetAllQueryable();
            // The filter applies only when quick search is on and the text is non-empty. Names
            // match on a substring, but the serial must equal the whole text, so "12" finds serial
            // "12" and not "120".
            if (search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch))
            {
                lstResult = lstResult.WhereIf(search.IsQuickSearch && !String.IsNullOrEmpty(search.SrchQuickSearch), p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString() == search.SrchQuickSearch).AsQueryable();
            }
            var result = lstResult.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<CurrencyGridDto>>(result);
        }

        public CurrencyDto GetById(byte id)
        {
            var currencyResult = _unitOfWork.CurrencyRepository.GetById(id);

            if (currencyResult != null)
            {
                return _mapper.Map<CurrencyDto>(currencyResult);
            }
            // A missing key raises CustomException rather than returning null.
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<CurrencyListDto> GetList()
        {
            // Only records with Closed false are listed, and each label starts with the serial, so
            // serial "3" and name "Dollar" give "3 - Dollar".
            return _unitOfWork.CurrencyRepository.GetAllQueryable().Where(x => x.Closed == false).Select(s => new CurrencyListDto { CurrencyCode = s.CurrencyCode, Name = s.Serial + " - " + s.Name, Arabic_Name = s.Serial + " - " + s.Arabic_Name }).ToList();
        }

        public int Remove(byte id)
        {
            _unitOfWork.LogData = LogData;
            var Currency = _unitOfWork.CurrencyRepository.GetById(id);
            if (Currency == null)
                throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.CurrencyRepository.Remove(Currency);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// A null id adds a new record. Any other value edits the record with that key, and the
        /// serial is checked against existing rows only in the add case.
        /// </summary>
        public int Save(CurrencyDto model, byte? id)
        {
            _unitOfWork.LogData = LogData;
            var Currency = _mapper.Map<CurrencyDto, Currency>(model);
            if (!id.HasValue)
            {
                var isserialUsed = _unitOfWork.CurrencyRepository.GetAll().Any(p => p.Serial == model.Serial);
                if (isserialUsed)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }
                _unitOfWork.CurrencyRepository.Add(Currency);
            }
            else
            {
                // The key comes from id, not from the mapped DTO, so an edit always targets the
                // requested record.
                Currency.CurrencyCode = id.GetValueOrDefault();
                _unitOfWork.CurrencyRepository.Edit(id.GetValueOrDefault(), Currency);
            }
            var result = _unitOfWork.Commit();
            // The entity's key is copied back after Commit, so a key given to a new record during
            // the commit reaches the caller through model.
            model.CurrencyCode = Currency.CurrencyCode;
            return result;
        }

        public string GetNextSerial()
        {

            // Non-numeric serials are skipped and an empty set counts as 0. For example, serials
            // "1", "7" and "A2" give 8, and a table with no numeric serials gives "1".
            var nextSerial = _unitOfWork.CurrencyRepository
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

/*
 * Serves the KeepingType lookup list. Searches, fetches and lists map entities to DTOs through
 * AutoMapper. Save and Remove stage one change on the unit of work and commit it. GetNextSerial
 * proposes a serial one past the stored maximum. Every write copies LogData onto the unit of work
 * before staging, so the caller must set it first. An unknown id on fetch or delete throws
 * CustomException with the not-exist message.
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
    public class KeepingTypeAppService : IKeepingTypeAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public KeepingTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<KeepingTypeGridDto> GetAll()
        {
            var list = _unitOfWork.KeepingTypeRepository.GetAll();
            var result = _mapper.Map<List<KeepingTypeGridDto>>(list);

            return result;
        }
        /// <summary>
        /// Rows are narrowed to those whose Arabic_Name or Name contains the text only when quick
        /// search is on and the text is non-empty. After that the result is paged and mapped to
        /// grid DTOs.
        /// </summary>
        public PagingResult<KeepingTypeGridDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.KeepingTypeRepository.GetAllQueryable();


            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                     p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)
                     ).AsQueryable();
            }

            var pages = query.ToPagingResult(search.PagingRequest);
            var result = _mapper.Map<PagingResult<KeepingTypeGridDto>>(pages);

            return result;
        }

        public KeepingTypeDto GetById(int id)
        {
            var data = _unitOfWork.KeepingTypeRepository.GetById(id);
            if (data is not null)
            {
                return _mapper.Map<KeepingTypeDto>(data);
            }

            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<KeepingTypeListDto> GetList()
        {
            // Keeps every row whose Closed is not true, so only rows marked true are left out.
            var list = _unitOfWork.KeepingTypeRepository.GetAllQueryable().Where(x => x.Closed != true);
            var result = _mapper.Map<IList<KeepingTypeListDto>>(list);

            return result;
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            // Throws before staging when the id matches nothing.
            var keepingType = _unitOfWork.KeepingTypeRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.KeepingTypeRepository.Remove(keepingType);
            return _unitOfWork.Commit();
        }

        public int Save(KeepingTypeDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var KeepingType = _mapper.Map<KeepingTypeDto, KeepingType>(model);
            if (id is null)
                _unitOfWork.KeepingTypeRepository.Add(KeepingType);
            else
            {
                // Overwrites the key with the id so the edit targets that record.
                KeepingType.KeepingTypeCode = id.Value;
                _unitOfWork.KeepingTypeRepository.Edit(id.Value, KeepingType);
            }

            var result = _unitOfWork.Commit();
            // Copied back after Commit so the caller sees the entity's code, including after an
            // add.
            model.KeepingTypeCode = KeepingType.KeepingTypeCode;
            return result;
        }


        /// <summary>
        /// Proposes the repository's maximum Serial plus one, so a maximum of 7 gives "8". The
        /// value is only computed and returned, not stored.
        /// </summary>
        public string GetNextSerial()
        {
            var result = _unitOfWork.KeepingTypeRepository.GetMaxSerialNumber(x => x.Serial) + 1;
            return result.ToString();
        }
    }
}

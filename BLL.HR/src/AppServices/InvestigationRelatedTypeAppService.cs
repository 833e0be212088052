/*
 * Serves the investigation-related type lookup list through the unit of work's repository, with
 * AutoMapper turning entities into grid, list and edit DTOs. Reads never stage changes. Remove and
 * Save copy this service's LogData onto the unit of work, stage one change and finish with Commit,
 * returning its result. A missing record on fetch or delete raises CustomException with the
 * not-exist message.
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
    public class InvestigationRelatedTypeAppService : IInvestigationRelatedTypeAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public InvestigationRelatedTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<InvestigationRelatedTypeGridDto> GetAll()
        {
            var list = _unitOfWork.InvestigationRelatedTypesRepository.GetAll();
            var result = _mapper.Map<List<InvestigationRelatedTypeGridDto>>(list);

            return result;
        }
        /// <summary>
        /// When quick search is on and its text is non-empty, only rows whose Arabic_Name or Name
        /// contains the text are kept before paging. Otherwise the whole table is paged with the
        /// request's PagingRequest.
        /// </summary>
        public PagingResult<InvestigationRelatedTypeGridDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.InvestigationRelatedTypesRepository.GetAllQueryable();


            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                     p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)
                     ).AsQueryable();
            }

            var pages = query.ToPagingResult(search.PagingRequest);
            var result = _mapper.Map<PagingResult<InvestigationRelatedTypeGridDto>>(pages);

            return result;
        }

        public InvestigationRelatedTypeDto GetById(int id)
        {
            var data = _unitOfWork.InvestigationRelatedTypesRepository.GetById(id);
            if (data is not null)
            {
                return _mapper.Map<InvestigationRelatedTypeDto>(data);
            }

            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<InvestigationRelatedTypeListDto> GetList()
        {
            // Only records whose Closed equals false are offered, and the filtered query is handed
            // to the mapper as it is.
            var list = _unitOfWork.InvestigationRelatedTypesRepository.GetAllQueryable().Where(x => x.Closed == false);
            var result = _mapper.Map<IList<InvestigationRelatedTypeListDto>>(list);

            return result;
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            // A failed lookup throws here, so no removal is staged and Commit is skipped.
            var investigationRelatedType = _unitOfWork.InvestigationRelatedTypesRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.InvestigationRelatedTypesRepository.Remove(investigationRelatedType);
            return _unitOfWork.Commit();
        }

        public int Save(InvestigationRelatedTypeDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var InvestigationRelatedTypes = _mapper.Map<InvestigationRelatedTypeDto, InvestigationRelatedTypes>(model);
            // A null id means a new record. A value means an edit of the record with that code,
            // and the entity's key is overwritten with the id.
            if (id is null)
                _unitOfWork.InvestigationRelatedTypesRepository.Add(InvestigationRelatedTypes);
            else
            {
                InvestigationRelatedTypes.InvestigationRelatedCode = id.Value;
                _unitOfWork.InvestigationRelatedTypesRepository.Edit(id.Value, InvestigationRelatedTypes);
            }

            var result = _unitOfWork.Commit();
            // Set after Commit, so the caller's model carries the entity's code, including after
            // an add.
            model.InvestigationRelatedCode = InvestigationRelatedTypes.InvestigationRelatedCode;
            return result;
        }
    }
}

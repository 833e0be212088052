/*
 * Maintains social-insurance job codes, keyed by string, through the unit of work, with AutoMapper
 * converting between entities and DTOs. Reads serve a grid, a paged quick search, a lookup by code
 * and a full list; Remove and Save hand LogData to the unit of work and commit at once, returning
 * the commit's result.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.BasicData.HumanResource;
using DAL.HR;
using Models.HR.BasicData.HumanResource;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices.BasicData.HumanResource
{
    public class SocialInsuranceJobAppService : ISocialInsuranceJobAppService
    {
        #region Fields
        private readonly IMapper _mapper;

        private readonly IUnitOfWork _unitOfWork;

        public LogData LogData { get; set; }
        #endregion Fields

        #region Ctor

        public SocialInsuranceJobAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #endregion Ctor

        #region Method

        public IList<SocialInsuranceJobGridDto> GetAll()
        {
            var allEntity = _unitOfWork.SocialInsuranceJobRepository.GetAll();
            return _mapper.Map<List<SocialInsuranceJobGridDto>>(allEntity);
        }

        public PagingResult<SocialInsuranceJobGridDto> GetAllSearch(QuickSearchDto search)
        {
            // The filter applies only when quick search is on and text is given; a job matches
            // when its Arabic or English name contains the text, and paging runs afterwards.
            var query = _unitOfWork.SocialInsuranceJobRepository.GetAllQueryable()
                .WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                 p => p.Arabic_Name.Contains(search.SrchQuickSearch) ||
                 p.Name.Contains(search.SrchQuickSearch))
                 .AsQueryable();

            var queryPaginated = query.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<SocialInsuranceJobGridDto>>(queryPaginated);
        }

        /// <summary>
        /// Throws CustomException rather than returning null when no job has this code.
        /// </summary>
        public SocialInsuranceJobListDto GetById(string id)
        {
            var entity = _unitOfWork.SocialInsuranceJobRepository.GetById(id);
            if (entity != null)
            {
                return _mapper.Map<SocialInsuranceJobListDto>(entity);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<SocialInsuranceJobListDto> GetList()
        {
            // Every job is returned with no filtering, mapped straight to list DTOs.
            var entities = _unitOfWork.SocialInsuranceJobRepository.GetAll();
            return _mapper.Map<IList<SocialInsuranceJobListDto>> (entities);
        }


        public int Remove(string id)
        {
            _unitOfWork.LogData = LogData;
            // A missing job raises CustomException before anything is removed.
            var entity = _unitOfWork.SocialInsuranceJobRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.SocialInsuranceJobRepository.Remove(entity);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// A null or empty id adds the job; any other id becomes the entity's key and the job
        /// stored under that code is edited. After the commit the entity's code is copied back to
        /// the model.
        /// </summary>
        public int Save(SocialInsuranceJobDto model, string id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _mapper.Map<SocialInsuranceJobDto, DAL.HR.Entities.SocialInsuranceJob>(model);
            if (string.IsNullOrEmpty(id))
            {
                _unitOfWork.SocialInsuranceJobRepository.Add(entity);
            }
            else
            {
                entity.SocialInsuranceJobCode = id;
                _unitOfWork.SocialInsuranceJobRepository.Edit(id, entity);
            }

            var r = _unitOfWork.Commit();
            model.SocialInsuranceJobCode = entity.SocialInsuranceJobCode;
            return r;
        }
        #endregion Method

    }
}

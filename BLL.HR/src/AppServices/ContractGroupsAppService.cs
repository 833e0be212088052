/*
 * Manages contract group lookup entries through the shared unit of work, turning entities into
 * grid, detail or list DTOs with AutoMapper. The read methods query the contract group repository
 * directly. Remove and Save first hand the caller-set LogData to the unit of work, then stage one
 * change and return the result of a single Commit. Closed entries are hidden only from GetList.
 * Save inserts when no id is given and otherwise overwrites the entry with that code.
 */
namespace BLL.HR.AppServices
{
    public class ContractGroupsAppService : IContractGroupsAppService, ILogData
    {
        #region Defintion


        private readonly AutoMapper.IMapper _mapper;
        private readonly DAL.HR.IUnitOfWork _unitOfWork;
        public DAL.HR.LogData LogData { get; set; }

        #endregion

        #region Ctor 

        public ContractGroupsAppService(DAL.HR.IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #endregion

        #region Implement Methods

        /// <summary>
        /// Returns every contract group, closed ones included, unlike GetList.
        /// </summary>
        public IList<Models.HR.SubContractGroupsGridDto> GetAll()
        {
            var data = _unitOfWork.ContractGroupRepository.GetAll();
            return _mapper.Map<List<Models.HR.SubContractGroupsGridDto>>(data);
        }

        public DALTATO.ExtensionMethods.Paging.PagingResult<Models.HR.SubContractGroupsGridDto>GetAllSearch(SharedKernel.Global.Dto.QuickSearchDto search)
        {
            var queryableData = _unitOfWork.ContractGroupRepository.GetAllQueryable();

            // The filter applies only when quick search is switched on and the text is non-empty;
            // otherwise the whole set is paged unfiltered.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                queryableData = queryableData.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                                           p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                                            || p.Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }

            var res = queryableData.ToPagingResult(search.PagingRequest);

            return _mapper.Map<DALTATO.ExtensionMethods.Paging.PagingResult<Models.HR.SubContractGroupsGridDto>>(res);

        }

        public Models.HR.SubContractGroupsDto GetById(int id)
        {
            var existingEntity = _unitOfWork.ContractGroupRepository.GetById(id);

            // A missing code raises the shared not-exist message rather than returning null.
            if (existingEntity is not null)
                return _mapper.Map<Models.HR.SubContractGroupsDto>(existingEntity);
            else
                throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

        }

        public IList<Models.HR.SubContractGroupsListDto> GetList()
        {
            // Closed entries are filtered out and the query is run with ToList before AutoMapper
            // sees the rows.
            var data = _unitOfWork.ContractGroupRepository.GetAllQueryable().Where(x => x.Closed == false).ToList();
            return _mapper.Map<IList<Models.HR.SubContractGroupsListDto>>(data);
        }

        public int Remove(int id)
        {
            // LogData must reach the unit of work before Commit, because Commit is the only call
            // that writes.
            _unitOfWork.LogData = LogData;

            var existingEntity = _unitOfWork.ContractGroupRepository.GetById(id) ?? throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

            _unitOfWork.ContractGroupRepository.Remove(existingEntity);


            return _unitOfWork.Commit();
        }

        public int Save(Models.HR.SubContractGroupsDto model, int? id)
        {

            _unitOfWork.LogData = LogData;
            var data = _mapper.Map<Models.HR.SubContractGroupsDto, DAL.HR.Entities.SubContractGroups>(model);

            if (!id.HasValue)
                _unitOfWork.ContractGroupRepository.Add(data);
            else
            {
                // On edit the mapped entity takes its key from the id argument, so a code sent in
                // the model body is ignored.
                data.SubContractGroupCode = id.GetValueOrDefault();
                _unitOfWork.ContractGroupRepository.Edit(id.GetValueOrDefault(), data);
            }


            var result = _unitOfWork.Commit();

            // The code is read back after Commit, so on insert the caller's model carries the code
            // the entity holds once committed.
            model.SubContractGroupCode = data.SubContractGroupCode;

            return result;

        }



        #endregion
    }
}

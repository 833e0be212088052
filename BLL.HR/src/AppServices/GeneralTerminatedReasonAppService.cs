/*
 * Manages the lookup of general termination reasons through the shared unit of work. Each method
 * maps entities to grid or list DTOs with AutoMapper. Only GetList hides closed reasons. Remove
 * and Save give the unit of work the caller-set LogData, stage one change and return Commit's
 * result. Save inserts when no id is passed and otherwise edits the entry with that code, with no
 * serial duplicate check. GetNextSerial suggests the repository's highest serial plus one.
 */
namespace BLL.HR.AppServices
{
    public class GeneralTerminatedReasonAppService : IGeneralTerminatedReasonAppService, ILogData
    {
        #region Defintion


        private readonly AutoMapper.IMapper _mapper;
        private readonly DAL.HR.IUnitOfWork _unitOfWork;
        public DAL.HR.LogData LogData { get; set; }

        #endregion

        #region Ctor 

        public GeneralTerminatedReasonAppService(DAL.HR.IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #endregion

        #region Implement Methods

        public IList<Models.HR.GeneralTerminatedReasonGridDto> GetAll()
        {
            // Returns all reasons, closed ones included.
            var data = _unitOfWork.GeneralTerminatedReasonRepository.GetAll();
            return _mapper.Map<List<Models.HR.GeneralTerminatedReasonGridDto>>(data);
        }

        public DALTATO.ExtensionMethods.Paging.PagingResult<Models.HR.GeneralTerminatedReasonGridDto>GetAllSearch(SharedKernel.Global.Dto.QuickSearchDto search)
        {
            var queryableData = _unitOfWork.GeneralTerminatedReasonRepository.GetAllQueryable();

            // The Arabic or English name filter applies only when quick search is on and the text
            // is non-empty.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                queryableData = queryableData.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                                           p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                                            || p.Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }

            var res = queryableData.ToPagingResult(search.PagingRequest);

            return _mapper.Map<DALTATO.ExtensionMethods.Paging.PagingResult<Models.HR.GeneralTerminatedReasonGridDto>>(res);

        }

        /// <summary>
        /// Detail is returned as the list DTO, and a missing code raises the shared not-exist
        /// message.
        /// </summary>
        public Models.HR.GeneralTerminatedReasonListDto GetById(int id)
        {
            var existingEntity = _unitOfWork.GeneralTerminatedReasonRepository.GetById(id);

            if (existingEntity is not null)
                return _mapper.Map<Models.HR.GeneralTerminatedReasonListDto>(existingEntity);
            else
                throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

        }

        public IList<Models.HR.GeneralTerminatedReasonListDto> GetList()
        {
            // Open reasons only; the query is handed to AutoMapper without being run first with
            // ToList.
            var data = _unitOfWork.GeneralTerminatedReasonRepository.GetAllQueryable().Where(x => x.Closed == false);
            return _mapper.Map<IList<Models.HR.GeneralTerminatedReasonListDto>>(data);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            // A missing code raises the not-exist error before anything is staged, so Commit is
            // never reached for it.
            var existingEntity = _unitOfWork.GeneralTerminatedReasonRepository.GetById(id) ?? throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

            _unitOfWork.GeneralTerminatedReasonRepository.Remove(existingEntity);


            return _unitOfWork.Commit();
        }

        public int Save(Models.HR.GeneralTerminatedReasonDto model, int? id)
        {

            _unitOfWork.LogData = LogData;
            var data = _mapper.Map<Models.HR.GeneralTerminatedReasonDto, DAL.HR.Entities.GeneralTerminatedReason>(model);

            if (!id.HasValue)
                _unitOfWork.GeneralTerminatedReasonRepository.Add(data);
            else
            {
                // The id argument overrides any code in the mapped model, so the edit always
                // targets that entry.
                data.GeneralTerminatedCode = id.GetValueOrDefault();
                _unitOfWork.GeneralTerminatedReasonRepository.Edit(id.GetValueOrDefault(), data);
            }


            var result = _unitOfWork.Commit();

            // The code is copied back after Commit, so on insert the caller's model carries the
            // code the entity holds once committed.
            model.GeneralTerminatedCode = data.GeneralTerminatedCode;

            return result;

        }

        public string GetNextSerial()
        {
            // The repository's maximum serial plus one, as text; a maximum of 41 gives "42".
            return (_unitOfWork.GeneralTerminatedReasonRepository.GetMaxSerialNumber(x => x.Serial) + 1).ToString();
        }


        #endregion
    }
}

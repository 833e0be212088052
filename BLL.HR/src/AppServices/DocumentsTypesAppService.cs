/*
 * Manages document type lookup entries. Entities are mapped to grid or list DTOs with AutoMapper,
 * and every entry is listed, closed or not. Reads go straight to the document types repository on
 * the shared unit of work. Remove and Save hand LogData to the unit of work before one Commit.
 * Save refuses a duplicate serial on insert. GetNextSerial computes the next serial itself from
 * the numeric serials already stored.
 */
namespace BLL.HR.AppServices
{
    public class DocumentsTypesAppService : IDocumentsTypesAppService, ILogData
    {
        #region Defintion


        private readonly AutoMapper.IMapper _mapper;
        private readonly DAL.HR.IUnitOfWork _unitOfWork;
        public DAL.HR.LogData LogData { get; set; }

        #endregion

        #region Ctor 

        public DocumentsTypesAppService(DAL.HR.IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #endregion

        #region Implement Methods

        public IList<Models.HR.DocumentsTypesGridDto> GetAll()
        {
            var data = _unitOfWork.DocumentsTypesRepository.GetAll();
            return _mapper.Map<List<Models.HR.DocumentsTypesGridDto>>(data);
        }

        public DALTATO.ExtensionMethods.Paging.PagingResult<Models.HR.DocumentsTypesGridDto>GetAllSearch(SharedKernel.Global.Dto.QuickSearchDto search)
        {
            var queryableData = _unitOfWork.DocumentsTypesRepository.GetAllQueryable();

            // The name filter runs only when quick search is on and the text is non-empty;
            // otherwise every row is paged.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                queryableData = queryableData.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                                           p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                                            || p.Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }

            var res = queryableData.ToPagingResult(search.PagingRequest);

            return _mapper.Map<DALTATO.ExtensionMethods.Paging.PagingResult<Models.HR.DocumentsTypesGridDto>>(res);

        }

        public Models.HR.DocumentsTypesListDto GetById(byte id)
        {
            var existingEntity = _unitOfWork.DocumentsTypesRepository.GetById(id);

            // The detail view maps to the list DTO, not to the DocumentsTypesDto that Save
            // accepts.
            if (existingEntity is not null)
                return _mapper.Map<Models.HR.DocumentsTypesListDto>(existingEntity);
            else
                throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

        }

        public IList<Models.HR.DocumentsTypesListDto> GetList()
        {
            // Unlike the other lookups, this list does not drop any entries by a closed flag.
            var data = _unitOfWork.DocumentsTypesRepository.GetAll();
            return _mapper.Map<IList<Models.HR.DocumentsTypesListDto>>(data);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            var existingEntity = _unitOfWork.DocumentsTypesRepository.GetById(id) ?? throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

            _unitOfWork.DocumentsTypesRepository.Remove(existingEntity);


            return _unitOfWork.Commit();
        }

        public int Save(Models.HR.DocumentsTypesDto model, int? id)
        {

            _unitOfWork.LogData = LogData;
            var data = _mapper.Map<Models.HR.DocumentsTypesDto, DAL.HR.Entities.DocumentsTypes>(model);

            if (!id.HasValue)
            {
                // The duplicate test runs only for a new entry and compares the raw serial text
                // with every stored entry.
                if (_unitOfWork.DocumentsTypesRepository.GetAll().Any(p => p.Serial == model.Serial))
                    throw new DALTATO.Exceptions.CustomException(string.Format(Models.HR.Resource.HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));

                _unitOfWork.DocumentsTypesRepository.Add(data);
            }
            else
            {
                // On edit the key comes from the id argument, so the edited entry is the one named
                // in the call whatever the model holds.
                data.DocumentTypeCode = id.GetValueOrDefault();
                _unitOfWork.DocumentsTypesRepository.Edit(id.GetValueOrDefault(), data);
            }




            var result = _unitOfWork.Commit();

            // The code is read back after Commit, so on insert the caller's model carries the code
            // the entity holds once committed.
            model.DocumentTypeCode = data.DocumentTypeCode;

            return result;

        }

        public string GetNextSerial()
        {
            // Serials that do not parse as integers are skipped, so "3", "A1" and "12" yield 3 and
            // 12.
            var numbers = _unitOfWork.DocumentsTypesRepository
                                     .GetAll()
                                     .Select(x => x.Serial)
                                     .Where(s => int.TryParse(s, out _))
                                     .Select(s => int.Parse(s));  
            // With no numeric serials the maximum falls back to 0 and the suggestion is "1"; in
            // the example above it is "13".
            return (numbers.DefaultIfEmpty(0).Max() + 1).ToString();
        }


        #endregion
    }
}

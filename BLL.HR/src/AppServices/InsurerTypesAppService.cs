/*
 * Serves the insurer lookup list. Reads go through the unit of work's insurer repository and are
 * mapped by AutoMapper into grid or list DTOs. Writes stage one add, edit or remove on that
 * repository and then call Commit. Remove and Save first copy this service's LogData onto the unit
 * of work, so the caller must set it before either write. Fetching or deleting an unknown insurer
 * raises CustomException with the not-exist message.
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
    public class InsurerTypesAppService : IInsurerTypesAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Supplied by the caller and copied onto the unit of work at the start of every write.
        /// </summary>
        public LogData LogData { get; set; }

        public InsurerTypesAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<InsurerGridDto> GetAll()
        {
            var insurersList = _unitOfWork.InsurerRepository.GetAll();
            var result = _mapper.Map<List<InsurerGridDto>>(insurersList);

            return result;
        }
        /// <summary>
        /// Quick search applies only when it is switched on and the text is non-empty; it keeps
        /// rows whose Arabic_Name or Name contains the text. Otherwise every insurer is paged.
        /// </summary>
        public PagingResult<InsurerGridDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.InsurerRepository.GetAllQueryable();


            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                     p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)
                     ).AsQueryable();
            }

            var pages = query.ToPagingResult(search.PagingRequest);
            var result = _mapper.Map<PagingResult<InsurerGridDto>>(pages);

            return result;
        }

        public InsurerListDto GetById(byte id)
        {
            var insurerdata = _unitOfWork.InsurerRepository.GetById(id);
            if (insurerdata is not null)
            {
                return _mapper.Map<InsurerListDto>(insurerdata);
            }

            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<InsurerListDto> GetList()
        {
            // Closed rows are dropped in the query. The projection then runs in memory after
            // ToList and prefixes both names with the code, so code 3 and Name "Cash" give "3 -
            // Cash".
            return (from s in _unitOfWork.InsurerRepository.GetAllQueryable().Where(x => x.Closed == false)
                    .ToList()
                    select new InsurerListDto
                    {
                        InsurerCode = s.InsurerCode,
                        CentralCode = s.CentralCode,
                        Name = s.InsurerCode + " - " + s.Name,
                        Arabic_Name = s.InsurerCode + " - " + s.Arabic_Name
                    }).ToList();
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            // An unknown id throws here, before anything is staged, so Commit is never reached.
            var insurer = _unitOfWork.InsurerRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.InsurerRepository.Remove(insurer);
            return _unitOfWork.Commit();
        }

        public int Save(InsurerDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var Insurer = _mapper.Map<InsurerDto, Insurer>(model);
            if (id is null)
                _unitOfWork.InsurerRepository.Add(Insurer);
            else
            {
                // The key is forced to the given id, so the edit targets that record whatever code
                // the model carried.
                Insurer.InsurerCode = id.Value;
                _unitOfWork.InsurerRepository.Edit(id.Value, Insurer);
            }

            var result = _unitOfWork.Commit();
            // Written after Commit, so on an add the caller's model receives the code the
            // committed entity holds.
            model.InsurerCode = Insurer.InsurerCode;
            return result;
        }
    }
}

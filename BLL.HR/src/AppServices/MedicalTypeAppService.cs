/*
 * Serves the MedicalType lookup list through the unit of work's repository, with AutoMapper
 * converting entities to DTOs for grids, lists and editing. Remove and Save set the unit of work's
 * LogData from this service, stage a single change and return the result of Commit. Fetching or
 * deleting an unknown id throws CustomException with the not-exist message.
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
    public class MedicalTypeAppService : IMedicalTypeAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }

        public MedicalTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Maps every stored row straight to the edit DTO rather than to a grid DTO.
        /// </summary>
        public IList<MedicalTypeDto> GetAll()
        {
            var list = _unitOfWork.MedicalTypeRepository.GetAll();
            var result = _mapper.Map<List<MedicalTypeDto>>(list);

            return result;
        }
        /// <summary>
        /// With quick search on and non-empty text, only rows whose Arabic_Name or Name contains
        /// the text are paged. Otherwise every row is paged and mapped to grid DTOs.
        /// </summary>
        public PagingResult<MedicalTypeGridDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.MedicalTypeRepository.GetAllQueryable();


            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                     p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)
                     ).AsQueryable();
            }



            var pages = query.ToPagingResult(search.PagingRequest);
            var result = _mapper.Map<PagingResult<MedicalTypeGridDto>>(pages);

            return result;
        }

        public MedicalTypeDto GetById(int id)
        {
            var data = _unitOfWork.MedicalTypeRepository.GetById(id);
            if (data is not null)
            {
                return _mapper.Map<MedicalTypeDto>(data);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<MedicalTypeListDto> GetList()
        {
            // No Closed filter is applied here, so every row is mapped into the list.
            var list = _unitOfWork.MedicalTypeRepository.GetAllQueryable();
            var result = _mapper.Map<IList<MedicalTypeListDto>>(list);

            return result;
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            // An unknown id throws before any removal is staged.
            var medicalType = _unitOfWork.MedicalTypeRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.MedicalTypeRepository.Remove(medicalType);
            return _unitOfWork.Commit();
        }

        public int Save(MedicalTypeDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var MedicalType = _mapper.Map<MedicalTypeDto, MedicalType>(model);
            if (id is null)
                _unitOfWork.MedicalTypeRepository.Add(MedicalType);
            else
            {
                // The key is set from the id so the edit targets that record.
                MedicalType.MedicalTypeCode = id.Value;
                _unitOfWork.MedicalTypeRepository.Edit(id.Value, MedicalType);
            }

            var result = _unitOfWork.Commit();
            // Copied after Commit so the caller's model holds the entity's code, including after
            // an add.
            model.MedicalTypeCode = MedicalType.MedicalTypeCode;
            return result;
        }
    }
}

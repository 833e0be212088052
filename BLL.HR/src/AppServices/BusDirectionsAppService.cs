/*
 * Serves bus directions to callers as mapped DTOs. Reads come from the unit of work's
 * BusDirectionsRepository and are converted by AutoMapper. Remove and Save each stage a change on
 * the same unit of work and persist it with one Commit. Before every write, the LogData set on the
 * service by the caller is copied onto the unit of work, so it must be assigned before Remove or
 * Save is called. Asking for a missing id throws CustomException with the not-existing-data
 * message.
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
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;

namespace BLL.HR.AppServices
{
    public class BusDirectionsAppService : IBusDirectionsAppService, ILogData
    {
        public LogData LogData { get; set; }

        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public BusDirectionsAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<BusDirectionsGridDto> GetAll()
        {
            var result = _unitOfWork.BusDirectionsRepository.GetAll();
            return _mapper.Map<List<BusDirectionsGridDto>>(result);
        }

        public PagingResult<BusDirectionsGridDto> GetAllSearch(QuickSearchDto search)
        {
            var busDirectionsAsQueryable = _unitOfWork.BusDirectionsRepository.GetAllQueryable();

            // Filters only when quick search is on and text is given: a row matches if either
            // Arabic_Name or Name contains the text. Otherwise the whole set is paged.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
                busDirectionsAsQueryable = busDirectionsAsQueryable.WhereIf(
                    search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                        p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                        || p.Name.Contains(search.SrchQuickSearch))
                    .AsQueryable();

            var result = busDirectionsAsQueryable.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<BusDirectionsGridDto>>(result);
        }

        public BusDirectionsListDto GetById(int id)
        {
            var result = _unitOfWork.BusDirectionsRepository.GetById(id);
            if (result != null)
            {
                return _mapper.Map<BusDirectionsListDto>(result);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<BusDirectionsListDto> GetList()
        {
            var result = _unitOfWork.BusDirectionsRepository.GetAll();
            return _mapper.Map<IList<BusDirectionsListDto>>(result);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _unitOfWork.BusDirectionsRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);

            _unitOfWork.BusDirectionsRepository.Remove(dbModel);
            return _unitOfWork.Commit();
        }

        public int Save(BusDirectionsDto model, int? id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _mapper.Map<BusDirectionsDto, BusDirections>(model);
            if (!id.HasValue)
            {
                _unitOfWork.BusDirectionsRepository.Add(dbModel);
            }
            else
            {
                // The id argument overrides any DirectionCode in the posted model, so the record
                // edited is always the one named by id.
                dbModel.DirectionCode = id.GetValueOrDefault();
                _unitOfWork.BusDirectionsRepository.Edit(id.GetValueOrDefault(), dbModel);
            }

            var result = _unitOfWork.Commit();
            // Copies the key back after Commit so the caller can read the code of a newly added
            // row.
            model.DirectionCode = dbModel.DirectionCode;
            return result;
        }
    }
}

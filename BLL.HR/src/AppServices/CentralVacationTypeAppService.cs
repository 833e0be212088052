/*
 * Manages central vacation types through the unit of work. Reads are mapped to grid, list or edit
 * DTOs by AutoMapper. Save and Remove each copy the caller-set LogData onto the unit of work,
 * stage one change and persist it with Commit. Save refuses a new record whose Serial is already
 * taken, throwing CustomException with the serial formatted into the message. GetNextSerial offers
 * a starting value for the next record.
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
using Microsoft.EntityFrameworkCore;

namespace BLL.HR.AppServices
{
    public class CentralVacationTypeAppService : ICentralVacationTypeAppService, ILogData
    {
        public LogData LogData { get; set; }

        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public CentralVacationTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<CentralVacationTypeGridDto> GetAll()
        {
            var result = _unitOfWork.CentralVacationTypeRepository.GetAll();
            return _mapper.Map<List<CentralVacationTypeGridDto>>(result);
        }

        public PagingResult<CentralVacationTypeGridDto> GetAllSearch(QuickSearchDto search)
        {
            var centralVacationTypeAsQueryable = _unitOfWork.CentralVacationTypeRepository.GetAllQueryable();

            // Matches rows whose Arabic_Name or Name contains the search text; with quick search
            // off or empty text, every row is paged.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
                centralVacationTypeAsQueryable = centralVacationTypeAsQueryable.WhereIf(
                    search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                        p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                        || p.Name.Contains(search.SrchQuickSearch))
                    .AsQueryable();

            var result = centralVacationTypeAsQueryable.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<CentralVacationTypeGridDto>>(result);
        }

        public CentralVacationTypeDto GetById(int id)
        {
            var result = _unitOfWork.CentralVacationTypeRepository.GetById(id);
            if (result != null)
            {
                return _mapper.Map<CentralVacationTypeDto>(result);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<CentralVacationTypeListDto> GetList()
        {
            var result = _unitOfWork.CentralVacationTypeRepository.GetAll();
            return _mapper.Map<IList<CentralVacationTypeListDto>>(result);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _unitOfWork.CentralVacationTypeRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);

            _unitOfWork.CentralVacationTypeRepository.Remove(dbModel);
            return _unitOfWork.Commit();
        }

        public int Save(CentralVacationTypeDto model, int? id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _mapper.Map<CentralVacationTypeDto, CentralVacationType>(model);
            if (!id.HasValue)
            {
                // Only inserts are checked; an edit may keep or change Serial without this test.
                // For example, with Serial 5 already stored, adding another record with Serial 5
                // throws before anything is staged.
                var exist = _unitOfWork.CentralVacationTypeRepository.GetAll().Any(p => p.Serial == model.Serial);
                if (exist == true)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                _unitOfWork.CentralVacationTypeRepository.Add(dbModel);
            }
            else
            {
                // Edit receives id separately from dbModel, which keeps whatever VacationCode the
                // mapping produced.
                _unitOfWork.CentralVacationTypeRepository.Edit(id.GetValueOrDefault(), dbModel);
            }

            var result = _unitOfWork.Commit();
            // After Commit, VacationCode is copied back so the caller sees the stored key.
            model.VacationCode = dbModel.VacationCode;
            return result;
        }

        public string GetNextSerial()
        {
            // Returns, as text, one above the largest numeric central vacation type Serial; a maximum of 9 gives "10".
            return (_unitOfWork.CentralVacationTypeRepository.GetMaxSerialNumber(x => x.Serial) + 1) .ToString();
        }
    }
}

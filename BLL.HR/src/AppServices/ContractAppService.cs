/*
 * Handles employment contracts, whose key is a byte, through the unit of work's
 * ContractRepository. Grid and detail reads are mapped by AutoMapper. GetList instead builds its
 * DTOs by hand from open contracts only and prefixes each name with the serial. Save and Remove
 * copy the caller-set LogData onto the unit of work, stage one change and persist it with Commit.
 * New contracts with a taken Serial are rejected, and GetNextSerial proposes the next byte serial.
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
    public class ContractAppService : IContractAppService, ILogData
    {
        public LogData LogData { get; set; }

        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public ContractAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<ContractGridDto> GetAll()
        {
            var result = _unitOfWork.ContractRepository.GetAll();
            return _mapper.Map<List<ContractGridDto>>(result);
        }

        public PagingResult<ContractGridDto> GetAllSearch(QuickSearchDto search)
        {
            var contractAsQueryable = _unitOfWork.ContractRepository.GetAllQueryable();

            // Rows match when Arabic_Name or Name contains the quick-search text; otherwise all
            // contracts are paged.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
                contractAsQueryable = contractAsQueryable.WhereIf(
                    search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                        p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                        || p.Name.Contains(search.SrchQuickSearch))
                    .AsQueryable();

            var result = contractAsQueryable.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<ContractGridDto>>(result);
        }

        public ContractDto GetById(byte id)
        {
            var result = _unitOfWork.ContractRepository.GetById(id);
            if (result != null)
            {
                return _mapper.Map<ContractDto>(result);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<ContractListDto> GetList()
        {
            // Closed contracts are left out. The rows are loaded with ToList before the
            // projection, so the name concatenation runs in memory. Serial 4 and Name "Annual"
            // become "4 - Annual", and a null Serial leaves just " - Annual".
            return
                    _unitOfWork.ContractRepository.GetAllQueryable().Where(x => x.Closed == false).ToList().Select(s => new ContractListDto()
                    {
                        ContractCode = s.ContractCode,
                        Period = s.Period,
                        PeriodDurationByDays = s.PeriodDurationByDays,
                        ProbationDurationByDays = s.ProbationDurationByDays,
                        Name = s.Serial + " - " + s.Name,
                        Arabic_Name = s.Serial + " - " + s.Arabic_Name,
                    }).ToList();
        }

        public int Remove(byte id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _unitOfWork.ContractRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);

            _unitOfWork.ContractRepository.Remove(dbModel);
            return _unitOfWork.Commit();
        }

        public int Save(ContractDto model, byte? id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _mapper.Map<ContractDto, Contract>(model);
            if (!id.HasValue)
            {
                // On insert, a contract whose Serial already exists is rejected with
                // CustomException.
                if(_unitOfWork.ContractRepository.GetAllQueryable().Count() > 0)
                {
                    var exist = _unitOfWork.ContractRepository.GetAllQueryable().Any(p => p.Serial == model.Serial);
                    if (exist == true)
                    {
                        throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                    }
                }

                _unitOfWork.ContractRepository.Add(dbModel);
            }
            else
            {
                // The byte id decides which contract is updated, overriding the model's
                // ContractCode.
                dbModel.ContractCode = id.GetValueOrDefault();
                _unitOfWork.ContractRepository.Edit(id.GetValueOrDefault(), dbModel);
            }

            var result = _unitOfWork.Commit();
            // The key is copied back after Commit so the caller can read it.
            model.ContractCode = dbModel.ContractCode;
            return result;
        }

        public byte GetNextSerial()
        {
            // Contracts without a Serial are ignored; when there are none at all, the suggestion
            // is 1.
            var serials = _unitOfWork.ContractRepository.GetAllQueryable().Where(x => x.Serial != null);
            byte result = 1;
            if (serials.Any())
            {
                // Serials 2 and 5 give 6. The sum is computed as int and then cast to byte, so
                // under default unchecked arithmetic a maximum of 255 wraps to 0.
                result = (byte)(serials.Max(x => x.Serial ?? 0) + 1);
            }

            return result;
        }
    }
}

/*
 * Maintains cities together with their allowance levels, which are stored through a separate
 * repository keyed by CityCode. Reads map entities to DTOs with AutoMapper. Save and Remove first
 * copy the caller-set LogData onto the unit of work, then stage the city and its allowance-level
 * rows on it, so a single Commit persists them together. New cities must carry an unused Serial,
 * and GetNextSerial suggests one. GetGroupBusDirectionAll supplies bus direction groups and treats
 * an empty result as an error.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.BasicData;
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
    public class CitiesAppService : ICitiesAppService, ILogData
    {
        public LogData LogData { get; set; }

        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public CitiesAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<CitiesGridDto> GetAll()
        {
            var result = _unitOfWork.CitiesRepository.GetAll();
            return _mapper.Map<List<CitiesGridDto>>(result);
        }

        public PagingResult<CitiesGridDto> GetAllSearch(QuickSearchDto search)
        {
            var citiesAsQueryable = _unitOfWork.CitiesRepository.GetAllQueryable();

            // Quick search keeps cities whose Arabic_Name or Name contains the text; without it,
            // all cities are paged.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
                citiesAsQueryable = citiesAsQueryable.WhereIf(
                    search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                        p => p.Arabic_Name.Contains(search.SrchQuickSearch)
                        || p.Name.Contains(search.SrchQuickSearch))
                    .AsQueryable();

            var result = citiesAsQueryable.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<CitiesGridDto>>(result);
        }

        public CitiesDto GetById(int id)
        {
            var result = _unitOfWork.CitiesRepository.GetById(id);
            if (result != null)
            {
                return _mapper.Map<CitiesDto>(result);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<CitiesListDto> GetList()
        {
            var result = _unitOfWork.CitiesRepository.GetAll();
            return _mapper.Map<IList<CitiesListDto>>(result);
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _unitOfWork.CitiesRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);

            // The city's allowance levels are staged for deletion first, so the one Commit removes
            // them along with the city.
            _unitOfWork.CityAllowanceLevelRepository.RemoveRange(_unitOfWork.CityAllowanceLevelRepository.GetAll().Where(x => x.CityCode == id).ToList());

            _unitOfWork.CitiesRepository.Remove(dbModel);
            return _unitOfWork.Commit();
        }

        public int Save(CitiesDto model, int? id)
        {
            _unitOfWork.LogData = LogData;

            var dbModel = _mapper.Map<CitiesDto, Cities>(model);
            if (!id.HasValue)
            {
                // The duplicate Serial check applies to inserts only.
                var exist = _unitOfWork.CitiesRepository.GetAll().Any(p => p.Serial == model.Serial);
                if (exist == true)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                _unitOfWork.CitiesRepository.Add(dbModel);
                // Allowance levels mapped from the DTO are added explicitly beside the city; none
                // are added when the collection is empty.
                if (dbModel.CityAllowanceLevelNavigation.Count() > 0)
                {
                    _unitOfWork.CityAllowanceLevelRepository.AddRange(dbModel.CityAllowanceLevelNavigation);
                }
            }
            else
            {
                // id decides which city is updated, whatever CityCode the model carried.
                dbModel.CityCode = id.GetValueOrDefault();
                _unitOfWork.CitiesRepository.Edit(id.GetValueOrDefault(), dbModel);
                // Levels are replaced wholesale: each new row is stamped with the city's code, the
                // stored rows for that city are staged for deletion, and the new set is added. If
                // the model sends no levels, the stored ones stay as they are.
                if (dbModel.CityAllowanceLevelNavigation.Count() > 0)
                {
                    foreach (var level in dbModel.CityAllowanceLevelNavigation)
                    {
                        level.CityCode = dbModel.CityCode;
                    }
                    _unitOfWork.CityAllowanceLevelRepository.RemoveRange(_unitOfWork.CityAllowanceLevelRepository.GetAll().Where(x => x.CityCode == id).ToList());
                    _unitOfWork.CityAllowanceLevelRepository.AddRange(dbModel.CityAllowanceLevelNavigation);
                }
            }

            var result = _unitOfWork.Commit();
            model.CityCode = dbModel.CityCode;
            return result;
        }

        public IList<GroupBusDirectionListDto> GetGroupBusDirectionAll()
        {
            var groupBusDirection = _unitOfWork.GroupBusDirectionRepository.GetAll();
            // A null or empty result throws CustomException instead of returning an empty list.
            if (groupBusDirection is null || !groupBusDirection.Any())
            {
                throw new CustomException(HRCommonRes.NotExistdata);
            }
            return _mapper.Map<IList<GroupBusDirectionListDto>>(groupBusDirection);
        }

        public string GetNextSerial()
        {
            // A city without a serial counts as 0 and DefaultIfEmpty(0) makes an empty table yield "1";
            // with serials 3 and 7 the result is "8".
            return (_unitOfWork.CitiesRepository.GetAll().Select(x => x.Serial ?? 0).DefaultIfEmpty(0).Max() + 1).ToString();
        }
    }
}

/*
 * Serves insurance type records through the shared unit of work and AutoMapper: reads map entities
 * to DTOs, and writes map DTOs to entities. Reads give a full list, a filtered page, one row or a
 * pick list of open types. Save and Remove first copy this service's LogData onto the unit of work
 * and return the result of one Commit. Save also validates the model, rejects a reused serial on
 * insert and writes the stored key back into the DTO.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.BasicData.HumanResource;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.Exceptions;
using System.Linq.Expressions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices.BasicData.Payroll;

public class InsuranceTypeAppService : IInsuranceTypeAppService
{
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    public LogData LogData { get; set; }

    public InsuranceTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public IList<InsuranceTypeDto> GetAll()
    {
        var list = _unitOfWork.InsuranceTypeRepository
            .GetAll();
        return _mapper.Map<List<InsuranceTypeDto>>(list);
    }


    /// <summary>
    /// Quick search and field filters never combine. With quick search on and text given, a row
    /// matches if any of six text fields contains that text. Otherwise each filter that has a value
    /// is ANDed in, and with none set every row is kept before paging.
    /// </summary>
    public PagingResult<InsuranceTypeGridDto> GetAllSearch(InsuranceTypeAPiSearchDto search)
    {
        var query = _unitOfWork.InsuranceTypeRepository
            .GetAllQueryable();

        if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch), p => p.Arabic_Name.Contains(search.SrchQuickSearch) ||
                                                                             p.Name.Contains(search.SrchQuickSearch) ||
                                                                             p.Area.Contains(search.SrchQuickSearch) ||
                                                                             p.Office.Contains(search.SrchQuickSearch) ||
                                                                             p.CompanyName.Contains(search.SrchQuickSearch) ||
                                                                             p.Serial.Contains(search.SrchQuickSearch)
            );
        else
            query = query.WhereIf(search.ShrMandatoryNationality.HasValue, p => p.MandatoryNationality == search.ShrMandatoryNationality)
                .WhereIf(search.ShrInsuranceLocal.HasValue, p => p.InsuranceLocal == search.ShrInsuranceLocal)
                .WhereIf(search.ShrSCCalculateWay.HasValue, p => p.SCCalculateWay == search.ShrSCCalculateWay)
                  ;

        var pages = query.ToPagingResult(search.PagingRequest);
        return _mapper.Map<PagingResult<InsuranceTypeGridDto>>(pages);
    }

    /// <summary>
    /// A missing key raises CustomException with NotExistdata rather than returning null.
    /// </summary>
    public InsuranceTypeDto GetById(byte id)
    {
        var model = _unitOfWork.InsuranceTypeRepository.GetById(id);

        if (model != null)
        {
            var result = _mapper.Map<InsuranceTypeDto>(model);

            return result;
        }
        else
        {
            throw new CustomException(HRCommonRes.NotExistdata);
        }
    }

    /// <summary>
    /// Builds the pick-list entries inside the query and prefixes both names with the serial, so
    /// Serial "3" and Name "Health" give "3 - Health". Rows whose Closed is true are left out.
    /// </summary>
    public IList<InsuranceTypeListDto> GetList()
    {
        return _unitOfWork.InsuranceTypeRepository
            .GetAllQueryable()
            .Where(x => x.Closed != true)
            .Select(s => new InsuranceTypeListDto
            {
                InsuranceCode = s.InsuranceCode,
                Name = s.Serial + " - " + s.Name,
                Arabic_Name = s.Serial + " - " + s.Arabic_Name,
                
            })
            .ToList();
    }

    public int Remove(byte id)
    {
        _unitOfWork.LogData = LogData;

        var data = _unitOfWork.InsuranceTypeRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);

        _unitOfWork.InsuranceTypeRepository.Remove(data);

        return _unitOfWork.Commit();
    }

    public int Save(InsuranceTypeDto model, byte? id)
    {
        _unitOfWork.LogData = LogData;

        ValidateBeforeSave(model);

        var data = _mapper.Map<InsuranceTypeDto, InsuranceType>(model);

        // No key means insert. The serial must be unused among all stored rows, which are compared
        // in memory after GetAll; a reused serial raises CustomException naming it.
        if (!id.HasValue)
        {

            var insuranceTypes = _unitOfWork.InsuranceTypeRepository.GetAll();

            if (insuranceTypes.Any(p => p.Serial == model.Serial))
                throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));

            _unitOfWork.InsuranceTypeRepository.Add(data);
        }
        else
        {
            // The argument's key overrides any key in the DTO, so Edit targets the chosen row.
            data.InsuranceCode = id.GetValueOrDefault();
            _unitOfWork.InsuranceTypeRepository.Edit(id.GetValueOrDefault(), data);
        }

        var result = _unitOfWork.Commit();

        // Copies the stored key back so the caller can read the new InsuranceCode after an insert.
        model.InsuranceCode = data.InsuranceCode;
        
        return result;
    }
    /// <summary>
    /// A pool percentage rules out both exemption fields. PercentOfPool 10 with MaximumExemption
    /// 500 throws, while PercentOfPool alone or the exemptions alone pass.
    /// </summary>
    private void ValidateBeforeSave(InsuranceTypeDto model)
    {
        if (model.PercentOfPool.HasValue)
        {
            if (model.ExemptionPercentage.HasValue || model.MaximumExemption.HasValue)
            {
                throw new CustomException(ValidatorRes.InsuranceTypeBothPercentOfPoolExemptionNotValid);
            }
        }
    }

    /// <summary>
    /// Only serials that parse as integers count. Serials "1", "7" and "A3" give 7 and return "8";
    /// with no numeric serial, DefaultIfEmpty yields 0 and "1" is returned.
    /// </summary>
    public string GetNextSerial()
    {
        var maxnumber = _unitOfWork.InsuranceTypeRepository.GetAll()
            .Select(x => x.Serial)
            .Where(s => int.TryParse(s, out _))
            .Select(s => int.Parse(s))
            .DefaultIfEmpty(0)
            .Max();

        return (maxnumber + 1).ToString();
    }

}

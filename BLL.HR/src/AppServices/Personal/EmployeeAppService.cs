/*
 * Provides employee reads, saves, deletes and pay calculations on top of the unit of work's
 * repositories. Reads turn entities into DTOs with AutoMapper and add "code - name" labels in the
 * current language plus an image path for each employee. Save fills in a file number for new
 * records and recomputes social insurance. It then derives salary totals from the salary lines and
 * commits once through the unit of work. After the commit in Save or Remove, the change is pushed
 * to payroll when syncing is switched on. The LogData property is handed to the unit of work
 * before those commits.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.Personal;
using DAL.HR;
using Models.HR.BasicData.HumanResource;
using Models.HR.BasicData.Payroll;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SharedKernel.Global.Helper;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using SyncWithPayRoll.HR;

namespace BLL.HR.AppServices.Personal;

public class EmployeeAppService(IUnitOfWork unitOfWork, IMapper mapper) : IEmployeeAppService, ILogData
{
    private readonly IMapper _mapper = mapper;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    /// <summary>
    /// Copied onto the unit of work at the start of Save and Remove, so the commits in those
    /// methods carry it.
    /// </summary>
    public LogData LogData { get; set; }
    public int GetNextFileNumber()
    {
        return _unitOfWork.EmployeeRepo.GetNextFileNumber();
    }
    public EmployeeGetByIdDto GetById(int id)
    {
        // A missing id raises CustomException with the "no data" resource text before any mapping
        // is done.
        var employee = _unitOfWork.EmployeeRepo.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
        var result = _mapper.Map<EmployeeGetByIdDto>(employee);
        // Builds the salary rows by hand so that each band's names and its Taxable and Insurable
        // flags come from the related band record. This relies on BandCodeNavigation being loaded
        // for every salary detail.
        result.CustomSalaryDetails = [.. employee.SalaryDetails.Select(p => new SalaryDetailCustomForEmpDto { BandCode = p.BandCode, Amount = p.Amount, Name = p.BandCodeNavigation.Name, Arabic_Name = p.BandCodeNavigation.Arabic_Name, Taxable = p.BandCodeNavigation.Taxable, Insurable = p.BandCodeNavigation.Insurable })];
        string root = string.Empty;
        // The image path is built from the employee code, guide and sex, and comes back through
        // the out parameter.
        HRCommonFunctions.GetImagePathUser(result.EmployeeCode.ToString(), result.EmployeeGuide, result.Sex, out root);
        result.UserImage = root;
        return result;
    }
    public PagingResult<EmployeeGridDto> GetAll(DAL.HR.Model.SearchEmployeeModel search)
    {
        var mappedSearch = _mapper.Map<DAL.HR.Model.SearchEmployeeModel>(search);
        // The repository search takes the raw search model, and only its paging request is read
        // from the mapped copy further down.
        var searchforSP = _unitOfWork.EmployeeRepo.GetEmployeeSearch(search);
        string root = string.Empty;
        // The language is read once, and every label below picks either the Arabic_Name or the
        // Name column from it.
        var IsArabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
        var result = searchforSP.Select(p => new EmployeeGridDto
        {
            EmployeeCode = p.EmployeeCode,
            EmployeeName = IsArabic ? p.EmployeeCode + " - " + p.Arabic_Name : p.EmployeeCode + " - " + p.Name,
            ShortName = IsArabic ? p.ShortNameAr : p.ShortName,
            SexName = p.Sex == null ? string.Empty : p.Sex == false ? HRCommonRes.ManLabel : HRCommonRes.WomanLabel,
            BirthDate = p.BirthDate,
            PositionCode = p.PositionCode,
            IdNumber = p.IdNumber,
            Telephone = p.Telephone,
            Mobile = p.Mobile,
            EMail = p.EMail,
            EmployeeGuide = p.EmployeeGuide,
            HiringDate = p.HiringDate,
            ContractExpireDate = p.ContractExpireDate,
            Active = p.Active,
            Sex = p.Sex,
            DivisionName = IsArabic ? p.DivisionCodeNavigation != null ? p.DivisionCode + " - " + p.DivisionCodeNavigation.Arabic_Name : string.Empty : p.DivisionCodeNavigation != null ? p.DivisionCode + " - " + p.DivisionCodeNavigation.Name : string.Empty,
            DepartmentName = IsArabic ? p.DepartmentCodeNavigation != null ? p.DepartmentCode + " - " + p.DepartmentCodeNavigation.Arabic_Name : string.Empty : p.DepartmentCodeNavigation != null ? p.DepartmentCode + " - " + p.DepartmentCodeNavigation.Name : string.Empty,
            SectionName = IsArabic ? p.SectionCodeNavigation != null ? p.SectionCode + " - " + p.SectionCodeNavigation.Arabic_Name : string.Empty : p.SectionCodeNavigation != null ? p.SectionCode + " - " + p.SectionCodeNavigation.Name : string.Empty,
            PositionName = IsArabic ? p.PositionCodeNavigation != null ? p.PositionCode + " - " + p.PositionCodeNavigation.Arabic_Name : string.Empty : p.PositionCodeNavigation != null ? p.PositionCode + " - " + p.PositionCodeNavigation.Name : string.Empty,
            LocationName = IsArabic ? p.LocationCodeNavigation != null ? p.LocationCode + " - " + p.LocationCodeNavigation.Arabic_Name : string.Empty : p.LocationCodeNavigation != null ? p.LocationCode + " - " + p.LocationCodeNavigation.Name : string.Empty,
            LevelName = IsArabic ? p.LevelCodeNavigation != null ? p.LevelCode + " - " + p.LevelCodeNavigation.Arabic_Name : string.Empty : p.LevelCodeNavigation != null ? p.LevelCode + " - " + p.LevelCodeNavigation.Name : string.Empty,
            NationalityName = IsArabic ? p.NationalityCodeNavigation != null ? p.NationalityCode + " - " + p.NationalityCodeNavigation.Arabic_Name : string.Empty : p.NationalityCodeNavigation != null ? p.NationalityCode + " - " + p.NationalityCodeNavigation.Name : string.Empty,
            MaritalName = IsArabic ? p.MaritalStatusCodeNavigation != null ? p.MaritalCode + " - " + p.MaritalStatusCodeNavigation.Arabic_Name : string.Empty : p.MaritalStatusCodeNavigation != null ? p.MaritalCode + " - " + p.MaritalStatusCodeNavigation.Name : string.Empty
        }).
        ToPagingResult(mappedSearch.PagingRequest);
        if (result.Count == 0)
        {
            search = new DAL.HR.Model.SearchEmployeeModel();
        }

        // Image paths are resolved only for the rows on the returned page, not for the whole
        // search result.
        foreach (var item in result.Items)
        {
            HRCommonFunctions.GetImagePathUser(item.EmployeeCode.ToString(), item.EmployeeGuide, item.Sex,out root);
            item.UserImage = root;
        }
        return result;
    }
    public List<EmployeeDto> GetAll()
    {

        var result = _unitOfWork.EmployeeRepo.GetAll();
        // An empty table is treated as an error here, unlike GetList, which returns an empty list.
        if (result == null || !result.Any())
        {
            throw new CustomException(HRCommonRes.NotExistdata);
        }
        return _mapper.Map<List<EmployeeDto>>(result);
    }

    public List<EmployeeListDto> GetList()
    {
        // The list is sorted by file number, which is the serial SetSerial assigns to new
        // employees.
        var employees = _unitOfWork.EmployeeRepo.GetAll().OrderBy(p => p.FileNumber);
        return _mapper.Map<List<EmployeeListDto>>(employees);
    }

    public List<SalaryDetailGridDto> GetSalaryDetails()
    {
        // Flattens the salary lines of every employee into one list, without any filter by
        // employee.
        var salaryDetails = _unitOfWork.EmployeeRepo.GetAllQueryable().SelectMany(p => p.SalaryDetails).ToList();
        return _mapper.Map<List<SalaryDetailGridDto>>(salaryDetails);
    }

    public int Save(EmployeeSaveDto model, int id = 0)
    {
        _unitOfWork.LogData = LogData;
        // This runs before mapping so that a new employee (null EmployeeCode) already has its
        // FileNumber when the entity is created.
        ValidateBeforeSave(model);
        // Calculate Social Insurance data
        model.SocialInsurance = CalculateSocialInsurance(new EmployeeSocialInsuranceCalcDto { InsuranceCode = model.InsuranceCode, SalaryDetails = model.SalaryDetails }, model.SocialInsurance);

        // When id is 0 a new entity is created. Otherwise the DTO is mapped onto the stored
        // entity, and an unknown id throws.
        DAL.HR.Entities.Employee modelDb = id == 0 ? _mapper.Map<DAL.HR.Entities.Employee>(model) : _mapper.Map(model, _unitOfWork.EmployeeRepo.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata));
        // Every save overwrites the resignation date with the fixed default date, whatever the DTO
        // held.
        modelDb.ResignationDate = _defaultFutureDate;

        modelDb.EmployeeType = 0;
        // With no salary lines, TotalSalary and BasicSalary keep whatever the mapping set. For
        // example, lines band 1 = 5000 and band 2 = 1000 give TotalSalary 6000 and BasicSalary
        // 5000. If band 1 has a null amount, BasicSalary becomes 0.
        if (model.SalaryDetails.Any())
        {
            modelDb.TotalSalary = model.SalaryDetails.Select(x => x.Amount).Sum();
            modelDb.BasicSalary = model.SalaryDetails.Where(p => p.BandCode == 1).Select(x => x.Amount.GetValueOrDefault()).FirstOrDefault();
        }
        if (id == 0)
        {
            modelDb.EmployeeGuide = Guid.NewGuid().ToString();
            modelDb.New = true;
            modelDb.Active = 1;
            _unitOfWork.EmployeeRepo.Add(modelDb);
            // The new guide and defaults are also copied back to the DTO, and the image-saving
            // step below uses the guide as the file name.
            model.EmployeeGuide = modelDb.EmployeeGuide;
            model.ResignationDate = _defaultFutureDate;
            model.ResignationDateHijri = DateUtilities.ConvertDateToHijri(_defaultFutureDate);
            model.Active = 1;
        

            // When the configured country code is "EG" the HR status stays null. Otherwise it
            // takes the first status returned for 1, written to both the entity and the DTO.
            modelDb.HRStatusCode = model.HRStatusCode = ApplicationContext.AppConfiguration.CountryCode == "EG" ? null : HRCommonFunctions.GetHRStatus(1).Select(x => x.HRStatusCode).FirstOrDefault();

        }
        else
        {
            // This forces the key to the route id, so a different EmployeeCode in the DTO cannot
            // redirect the update.
            modelDb.EmployeeCode = id;
            _unitOfWork.EmployeeRepo.Edit(modelDb);
        }
        var result = _unitOfWork.Commit();
        // This is read after the commit so that a newly added employee gets its generated code.
        model.EmployeeCode = modelDb.EmployeeCode;
        if (ApplicationContext.ConnectionManager.SyncWithPayroll)
        {
            // Payroll is synced only after the HR commit has succeeded. The second argument tells
            // the sync whether this was an insert.
            SyncEmployeeWithPayRoll.SyncWithPayRoll(modelDb, id == 0);
        }
        HRCommonFunctions hrCommonFunctions = new HRCommonFunctions();

        string? empGuide;
        // The image file name is the employee guide, or else the employee code. No image is saved
        // when both are empty or when UserImage is empty.
        if (!string.IsNullOrEmpty(model.EmployeeGuide))
        {
            empGuide = model.EmployeeGuide;
        }
        else
        {
            empGuide = model.EmployeeCode == null ? null : model.EmployeeCode.ToString();
        }
        string? filename = empGuide;

        if (!string.IsNullOrEmpty(filename))
        {
            if (!string.IsNullOrEmpty(model.UserImage))
            {
                hrCommonFunctions.SaveUserImage(model.UserImage?.ToString() ?? string.Empty, filename);
            }
        }

        return result;
    }
    //____________ validation Before Save(Add or Edit) Method _____________
    private void ValidateBeforeSave(EmployeeSaveDto model)
    {

        //Here Check if Add new Employee then Get serial ,or Edit 
        if (model.EmployeeCode == null)
        {
            SetSerial(model);
        }
    }

    private void SetSerial(EmployeeSaveDto model)
    {
        // set serial number for Add operation
        int NextFileNumber = GetNextFileNumber();
        model.FileNumber = NextFileNumber;
    }
    public int Remove(int id)
    {
        _unitOfWork.LogData = LogData;
        var EmployeeModel = _unitOfWork.EmployeeRepo.GetById(id);
        // An unknown id throws before anything is removed. The payroll delete runs only after the
        // commit succeeds.
        if (EmployeeModel == null)
        {
            throw new CustomException(HRCommonRes.NotExistdata);
        }
        _unitOfWork.EmployeeRepo.Remove(EmployeeModel);
        var result = _unitOfWork.Commit();
        if (ApplicationContext.ConnectionManager.SyncWithPayroll)
        {
            SyncEmployeeWithPayRoll.SyncDeleteEmployee(id);
        }
        return result;
    }

    public double CalcMonthlyTax(double amount)
    {
        var taxProcess = new TaxCalculationProcess(amount);
        // Whatever CalcMonthlyTaxes returns is divided by 12 before it is returned.
        return taxProcess.CalcMonthlyTaxes() / 12;
    }

    public SocialInsuranceDto CalcMonthlyInsurance(byte insuranceCode, double insurableAmount)
    {
        var insuranceType = _unitOfWork.InsuranceTypeRepository.GetById(insuranceCode);
        // Clamps the amount to the insurance type's range. For example, with MinimumBasic 1000,
        // BMAX 9000 and an amount of 12000, the result is 9000. The employee and company shares
        // are that value times BE and BC.
        var maximumSalary = insuranceType.MinimumBasic > insurableAmount ? insuranceType.MinimumBasic.GetValueOrDefault(insurableAmount) : insuranceType.BMAX < insurableAmount ? insuranceType.BMAX.GetValueOrDefault(insurableAmount) : insurableAmount;
        var result = new SocialInsuranceDto { MaxBasic = maximumSalary, BasicEmployeeShare = maximumSalary * insuranceType.BE, BasicCompanyShare = maximumSalary * insuranceType.BC };
        return result;
    }

    public SocialInsuranceDto CalculateSocialInsurance(EmployeeSocialInsuranceCalcDto model, SocialInsuranceDto? socialInsuranceDto = null)
    {
        var insurance = _unitOfWork.InsuranceTypeRepository.GetById(model.InsuranceCode.GetValueOrDefault());
        // Loads the band records for the submitted salary lines, so that only bands marked "B"
        // count as insurable.
        var basisLog = _unitOfWork.BasisRepository.GetByIds(model.SalaryDetails.Select(p => p.BandCode), "BandCode");
        // Get All bands that are Insurable with its Types
        var basisInsurable = basisLog.Where(p => p.Insurable?.ToUpper() == "B").ToList();
        var basisInsuranceBasicSalary = basisInsurable.Where(p => p.InsuranceBasicSalary.GetValueOrDefault()).ToList();
        // All insurable salary elements with there amounts
        var totalInsurableSalary = model.SalaryDetails.Where(p => basisInsurable.Any(b => b.BandCode == p.BandCode)).Sum(p => p.Amount);

        // All insurable salary elements with there amounts for Basic Salary Cutting
        var totalInsurableBasicSalary = model.SalaryDetails.Where(p => basisInsuranceBasicSalary.Any(b => b.BandCode == p.BandCode)).Sum(p => p.Amount);
        // This extra amount comes from the unadjusted insurable total and is added back after the
        // pool, exemption or maximum rule. Only the first of those three settings that is non-null
        // applies.
        var value = totalInsurableSalary * insurance.PercentOfSC.GetValueOrDefault();
        if (insurance.PercentOfPool != null)
        {
            // Example: an insurable total of 6000 with PercentOfSC 0.1 gives an extra 600.
            // PercentOfPool 50 reduces the total to 3000, and adding the 600 makes 3600.
            totalInsurableSalary = (totalInsurableSalary * insurance.PercentOfPool) / 100;
        }
        else if (insurance.ExemptionPercentage != null)
        {
            totalInsurableSalary = (totalInsurableSalary * insurance.ExemptionPercentage);
        }
        else if (insurance.MaximumExemption != null)
        {
            totalInsurableSalary = totalInsurableSalary > insurance.MaximumExemption ? insurance.MaximumExemption.GetValueOrDefault() : totalInsurableSalary;
        }
        totalInsurableSalary = totalInsurableSalary + value;
        // The basic-salary base is capped by the maximum when one is set. The minimum floor
        // applies only when no maximum is configured.
        if (insurance.MaximumInsuranceBasicSalary != null)
        {
            totalInsurableBasicSalary = totalInsurableBasicSalary > insurance.MaximumInsuranceBasicSalary ? insurance.MaximumInsuranceBasicSalary : totalInsurableBasicSalary;
        }
        else if (insurance.MinimumInsuranceBasicSalary != null)
        {
            totalInsurableBasicSalary = totalInsurableBasicSalary < insurance.MinimumInsuranceBasicSalary ? insurance.MinimumInsuranceBasicSalary : totalInsurableBasicSalary;
        }
        // A null BMAX makes the comparison false, so the total then stays uncapped.
        totalInsurableSalary = totalInsurableSalary > insurance.BMAX ? insurance.BMAX : totalInsurableSalary;
        var result = new SocialInsuranceDto
        {
            MaxBasic = totalInsurableSalary,
            BasicEmployeeShare = totalInsurableSalary * insurance.BE.GetValueOrDefault(),
            BasicCompanyShare = totalInsurableSalary * insurance.BC.GetValueOrDefault(),
            InsuranceBasicSalary = totalInsurableBasicSalary,
            Health = totalInsurableBasicSalary * 0.01
        };
        // Only the identifying fields from the incoming DTO are kept. All amounts are always
        // recalculated.
        if (socialInsuranceDto != null)
        {
            result.InsurerCode = socialInsuranceDto?.InsurerCode;
            result.InsuranceDate = socialInsuranceDto?.InsuranceDate;
            result.SubscriberNumber = socialInsuranceDto?.SubscriberNumber;
        }
        return result;
    }

    public List<EmployeeListDto> GetEmployeesBySectionAndFilter(byte locationCode, string sectionCode, int userCode, string filter = "")
    {
        // Collects the codes of employees linked to this security user. Together with the
        // employees the user created, they form the visible set.
        var secUserEmployees = _unitOfWork.SecurityUserEmployeeRepo.GetAllAsQueryable().Where(p => p.SecurityUserCode == userCode).Select(p => p.EmployeeCode).ToHashSet();

        var IsLocationManadatory = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey("LocationManadatory"));

        var HiredEmployees = _unitOfWork.EmployeeRepo.GetAllQueryable().Where(p => secUserEmployees.Contains(p.EmployeeCode) || p.Audit.CreatedBy == userCode);

        // When the location is mandatory, only employees at the given location are returned.
        // Otherwise any employee with some location is returned.
        if (IsLocationManadatory)
        {
            HiredEmployees = HiredEmployees.Where(p => p.LocationCode == locationCode);
        }
        else
        {
            HiredEmployees = HiredEmployees.Where(p => p.LocationCode != null);
        }
        
       
        if (!string.IsNullOrEmpty(sectionCode))
        {
            HiredEmployees = HiredEmployees.Where(p => p.SectionCode == sectionCode);
        }

        if (!string.IsNullOrEmpty(filter))
        {
            var lowerFilter = filter.ToLower();
            // Matching ignores case and checks the "code - name" text in both languages. For
            // example, "12 -" matches employee 12 in either language.
            HiredEmployees = HiredEmployees.Where(p => (p.EmployeeCode + " - " + p.Name).ToLower().Contains(lowerFilter) || (p.EmployeeCode + " - " + p.Arabic_Name).ToLower().Contains(lowerFilter));
        }

        return HiredEmployees.Select(s => new EmployeeListDto { EmployeeCode = s.EmployeeCode, Name = s.EmployeeCode + " - " + s.Name, Arabic_Name = s.EmployeeCode + " - " + s.Arabic_Name }).ToList();
    }
    private static readonly DateTime _defaultFutureDate = new DateTime(2112, 12, 12);
}

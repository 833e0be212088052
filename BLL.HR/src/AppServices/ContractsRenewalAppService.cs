/*
 * Records employee contract renewals and keeps each employee's current contract fields in step
 * with the renewal last saved. Searches only cover employees the requesting user may see. They
 * filter either by quick text or by single fields, then project language-dependent grid rows and
 * page them. Save checks the dates and, on a new renewal, copies the employee's current contract
 * in as the old side. It then writes the renewal's new side onto the employee and commits both in
 * one unit-of-work commit. Serial numbers come from a direct SQL query on a connection chosen by a
 * config parameter, and every write copies LogData onto the unit of work before committing.
 */
using AutoMapper;
using DAL.HR;
using DAL.HR.Entities;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Helper;
using DALTATO.Dapper;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.HR.AppServices
{
    /// <summary>
    /// LogData is set by the caller and copied onto the unit of work at the start of every write,
    /// so it must be assigned before Remove, Save or SaveDocumentationDone run.
    /// </summary>
    public class ContractsRenewalAppService : BLL.HR._IAppServices.IContractsRenewalAppService, BLL.HR._IAppServices.ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public LogData LogData { get; set; }

        public ContractsRenewalAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Returns every renewal mapped through AutoMapper, with no privilege filter and no paging.
        /// </summary>
        public IList<ContractsRenewalGridDto> GetAll()
        {
            var lstGetAll= _unitOfWork.ContractsRenewalRepository.GetAll();
            return _mapper.Map<List<ContractsRenewalGridDto>>(lstGetAll);
        }
        public PagingResult<ContractsRenewalGridDto> GetAllSearch(ContractsRenewalSearchDto search)
        {
            // The active employee codes visible to SrchUserId bound every result, and a missing
            // user id is passed on as 0 through GetValueOrDefault.
            var employeeCodes = HRCommonFunctions.GetActiveEmployeeByUserPrivilege(search.SrchUserId.GetValueOrDefault(), true);

            // The query stays IQueryable, so the later filters, the projection and the paging are
            // all added before EF Core runs it.
            var lstSearch = _unitOfWork.ContractsRenewalRepository.GetAllQueryable().Where(x=> employeeCodes.Contains(x.EmployeeCode));
            // Quick search and the field filters never combine: when quick text is present, the
            // individual field values are ignored.
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                // The text is matched as a substring against employee names, the employee code and
                // the old and new contract codes and names; for example "12" matches employee 1203
                // as well as contract code 12.
                lstSearch = lstSearch.WhereIf(
                search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                p => p.EmployeeCodeNavigation.Arabic_Name.Contains(search.SrchQuickSearch) ||
                p.EmployeeCodeNavigation.Name.Contains(search.SrchQuickSearch)||
                p.EmployeeCode.ToString().Contains(search.SrchQuickSearch)||
                p.ContractCodeNewNavigation.Arabic_Name.Contains(search.SrchQuickSearch)||
                p.ContractCodeNewNavigation.Name.Contains(search.SrchQuickSearch)||
                p.ContractCodeNew.ToString().Contains(search.SrchQuickSearch) ||
                p.ContractCodeOldNavigation.Arabic_Name.Contains(search.SrchQuickSearch)||
                p.ContractCodeOldNavigation.Name.Contains(search.SrchQuickSearch)||
                p.ContractCodeOld.ToString().Contains(search.SrchQuickSearch)).AsQueryable();
            }
            else
            {
                // Each WhereIf adds its condition only when that search value is set, so an empty
                // search returns every visible renewal; SrchGetDocumentationDone 0 keeps pending
                // renewals and any other value keeps done ones.
                lstSearch = lstSearch.WhereIf(
       search.ShrEmployeeCode.HasValue,
       p => p.EmployeeCode == search.ShrEmployeeCode).WhereIf(
      search.SrcContractOldCode.HasValue,
      p => (int?)p.ContractCodeOld == search.SrcContractOldCode).
      WhereIf(
      search.SrcContractNewCode.HasValue,
      p => (int?)p.ContractCodeNew == search.SrcContractNewCode).WhereIf(
     search.SrchGetDocumentationDone.HasValue,
     p=> search.SrchGetDocumentationDone.Value == 0 ? p.DocumentationDone == false : p.DocumentationDone == true);
                
            }
            // When CurrentLanguage is 1, names come from Arabic_Name, otherwise from Name.
            // Position shows as "code-name", or empty when there is none. Date pairs go through
            // HRCommonFunctions.FormatDate, and RenewalDate shows as yyyy-MM-dd or empty. Contract
            // names carry a leading space from their format string.
            var lstData = lstSearch.Select(p => new ContractsRenewalGridDto
            {
                EmployeeCode =ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format("{0}", p.EmployeeCodeNavigation.Arabic_Name) :
                string.Format("{0}", p.EmployeeCodeNavigation.Name),
                PositionCode =
                p.EmployeeCodeNavigation.PositionCodeNavigation !=null ? (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? 
                string.Format("{0}-{1}", p.EmployeeCodeNavigation.PositionCode, p.EmployeeCodeNavigation.PositionCodeNavigation.Arabic_Name) :
                string.Format("{0}-{1}", p.EmployeeCodeNavigation.PositionCode, p.EmployeeCodeNavigation.PositionCodeNavigation.Name)) : string.Empty,

                ContractsRenewalCode = p.ContractsRenewalCode,
                HiringDate= HRCommonFunctions.FormatDate(p.EmployeeCodeNavigation.HiringDate, p.EmployeeCodeNavigation.HiringDateHijri),
                Serial = p.Serial,
                DocumentationDone = p.DocumentationDone,
                RenewalDate = p.RenewalDate != null ? p.RenewalDate.Value.ToString("yyyy-MM-dd") : string.Empty,                
                ContractDateOld = HRCommonFunctions.FormatDate(p.ContractDateOld, p.ContractDateOldHijri),
                ContractDateNew = HRCommonFunctions.FormatDate(p.ContractDateNew, p.ContractDateNewHijri),
                ContractExpireDateNew = HRCommonFunctions.FormatDate(p.ContractExpireDateNew, p.ContractExpireDateNewHijri),
                ContractExpireDateOld = HRCommonFunctions.FormatDate(p.ContractExpireDateOld, p.ContractExpireDateOldHijri),
                ContractCodeOld = p.ContractCodeOldNavigation != null ? (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format(" {0}", p.ContractCodeOldNavigation.Arabic_Name) :
                string.Format(" {0}", p.ContractCodeOldNavigation.Name)) : string.Empty,
                ContractCodeNew = p.ContractCodeNewNavigation !=null ? (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format(" {0}", p.ContractCodeNewNavigation.Arabic_Name) :
                string.Format(" {0}", p.ContractCodeNewNavigation.Name)) : string.Empty
            }).ToPagingResult(search.PagingRequest);
            return lstData;
        }

        /// <summary>
        /// A missing id throws CustomException with NotExistdata, so this method never returns
        /// null.
        /// </summary>
        public ContractsRenewalSaveDto? GetById(int id)
        {
            var contractsRenewal = _unitOfWork.ContractsRenewalRepository.GetById(id);
            if (contractsRenewal != null)
            {
                return _mapper.Map<ContractsRenewalSaveDto>(contractsRenewal);
            }
            else
                throw new CustomException(HRCommonRes.NotExistdata);
        }

        /// <summary>
        /// A missing id throws before anything is removed, and the method returns Commit's result.
        /// </summary>
        public int Remove(int id)
        {          
            _unitOfWork.LogData = LogData;
            var contractsRenewal = _unitOfWork.ContractsRenewalRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.ContractsRenewalRepository.Remove(contractsRenewal);
            return _unitOfWork.Commit();
        }

        public int Save(ContractsRenewalSaveDto model, int? id = null)
        {
            _unitOfWork.LogData = LogData;

            // The new expiry must fall strictly after the new start, so equal dates are rejected.
            if (model.ContractExpireDateNew <= model.ContractDateNew)
            {
                throw new CustomException(ValidatorRes.NewContractExpiryAfterStartMsg);
            }

            // The employee is loaded first because a new renewal copies its current contract, and
            // every save overwrites that contract.
            var employee = _unitOfWork.EmployeeRepo
                .GetAllQueryable().FirstOrDefault(x => x.EmployeeCode == model.EmployeeCode) 
                ?? throw new CustomException(ValidatorRes.EmployeeNotFoundMsg);

            // The mapped entity carries all fields from the model, and the branches below
            // overwrite some of them.
            var contractsRenewal = _mapper.Map<ContractsRenewal>(model);
                       

            if (id == null)
            {
                // The new start must fall strictly after the employee's current expiry, so a start
                // on the expiry day is rejected. A null ContractExpireDate makes the comparison
                // false and lets the save pass.
                if (model.ContractDateNew <= employee.ContractExpireDate)
                {
                    throw new CustomException(ValidatorRes.NewContractStartAfterOldExpiryMsg);
                }

                // The serial is read on its own connection before the commit, as the current
                // highest serial plus one.
                contractsRenewal.Serial = GetNextSerial();

                // The employee's current contract becomes the old side. A missing code becomes 0,
                // missing dates become DateTime.MinValue, and missing Hijri strings are converted
                // from the Gregorian date or from its default.
                contractsRenewal.ContractCodeOld = employee.ContractCode ?? 0;
                contractsRenewal.ContractDateOld = employee.ContractDate ?? DateTime.MinValue;
                contractsRenewal.ContractDateOldHijri = employee.ContractDateHijri ?? employee.ContractDate.GetValueOrDefault().ConvertDateToHijri();
                contractsRenewal.ContractExpireDateOld = employee.ContractExpireDate ?? DateTime.MinValue;
                contractsRenewal.ContractExpireDateOldHijri = employee.ContractExpireDateHijri ?? employee.ContractExpireDate.GetValueOrDefault().ConvertDateToHijri();

                _unitOfWork.ContractsRenewalRepository.Add(contractsRenewal);
            }
            else
            {
                // On edit, the key is forced to id and the old side keeps the model's values; only
                // empty old Hijri strings are filled from the employee's current dates.
                contractsRenewal.ContractsRenewalCode = id.Value;
                contractsRenewal.ContractDateOldHijri = model.ContractDateOldHijri ?? employee.ContractDate.GetValueOrDefault().ConvertDateToHijri();
                contractsRenewal.ContractExpireDateOldHijri = model.ContractExpireDateOldHijri ?? employee.ContractExpireDate.GetValueOrDefault().ConvertDateToHijri();
                _unitOfWork.ContractsRenewalRepository.Edit(id.Value, contractsRenewal);
            }

            // Both add and edit copy the new side onto the employee, so editing any renewal, even
            // an older one, overwrites the employee's current contract with that renewal's values.
            employee.ContractDate = contractsRenewal.ContractDateNew;
            employee.ContractDateHijri = contractsRenewal.ContractDateNewHijri ?? contractsRenewal.ContractDateNew.ConvertDateToHijri();

            employee.ContractExpireDate = contractsRenewal.ContractExpireDateNew;
            employee.ContractExpireDateHijri = contractsRenewal.ContractExpireDateNewHijri ?? contractsRenewal.ContractExpireDateNew.ConvertDateToHijri();

            employee.ContractCode = contractsRenewal.ContractCodeNew;

            // On add, ModifiedBy and ModificationDate take the model's creation stamp, and on edit
            // its modification stamp.
            employee.Audit.ModifiedBy = id == null ? model?.Audit?.CreatedBy : model?.Audit?.ModifiedBy;
            employee.Audit.ModificationDate = id == null ? model?.Audit?.CreationDate : model?.Audit?.ModificationDate;

            // The renewal change and the employee update are saved together by the single Commit
            // below.
            _unitOfWork.EmployeeRepo.UpdateEmployee(employee);
           
            var res= _unitOfWork.Commit();
            // The key is read after Commit so that a key assigned on insert reaches the caller
            // through the model.
            model.ContractsRenewalCode =  contractsRenewal.ContractsRenewalCode;
            return res;
        }

       
        /// <summary>
        /// Lists one employee's renewals without the privilege filter or paging. The employee shows
        /// as "code-name", and the other fields are formatted as in GetAllSearch.
        /// </summary>
        public List<ContractsRenewalGridDto> GetContractsRenewalByEmployeeCode(int employeeCode)
        {
            
            var lstSearch = _unitOfWork.ContractsRenewalRepository.GetAllQueryable().Where(x => x.EmployeeCode == employeeCode);
             
            var lstData = lstSearch.Select(p => new ContractsRenewalGridDto
            {
                ContractsRenewalCode = p.ContractsRenewalCode,
                Serial = p.Serial,
                DocumentationDone = p.DocumentationDone,
                RenewalDate = p.RenewalDate != null ? p.RenewalDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                EmployeeCode = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format("{0}-{1}", p.EmployeeCode, p.EmployeeCodeNavigation.Arabic_Name) :
                string.Format("{0}-{1}", p.EmployeeCodeNavigation.EmployeeCode, p.EmployeeCodeNavigation.Name),
                ContractDateOld = HRCommonFunctions.FormatDate(p.ContractDateOld, p.ContractDateOldHijri),
                ContractDateNew = HRCommonFunctions.FormatDate(p.ContractDateNew, p.ContractDateNewHijri),
                ContractExpireDateNew = HRCommonFunctions.FormatDate(p.ContractExpireDateNew, p.ContractExpireDateNewHijri),
                ContractExpireDateOld = HRCommonFunctions.FormatDate(p.ContractExpireDateOld, p.ContractExpireDateOldHijri),
                ContractCodeNew = p.ContractCodeNewNavigation != null ? (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format(" {0}", p.ContractCodeNewNavigation.Arabic_Name) :
                string.Format(" {0}", p.ContractCodeNewNavigation.Name)) : string.Empty,

                ContractCodeOld = p.ContractCodeOldNavigation != null ? (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                string.Format(" {0}", p.ContractCodeOldNavigation.Arabic_Name) :
                string.Format(" {0}", p.ContractCodeOldNavigation.Name)) : string.Empty
            }).ToList();
            // When no rows match, a new empty list is returned rather than null.
            if (!lstData.Any())
                return new List<ContractsRenewalGridDto>();
            return lstData ;
        }
    

        /// <summary>
        /// Each listed renewal is marked as documented, and ActionDate is stamped as both
        /// RenewalDate and modification date. Codes that match no row are skipped, and a single
        /// Commit saves all the changes.
        /// </summary>
        public int SaveDocumentationDone(List<int> contractsRenewalCodes, int ActionBy, DateTime ActionDate)
        {

            _unitOfWork.LogData = LogData;
            var contractsRenewal = _unitOfWork.ContractsRenewalRepository.GetAllQueryable().Where(x => contractsRenewalCodes.Contains(x.ContractsRenewalCode)).ToList();
            
            foreach (var renewal in contractsRenewal)
            {
                renewal.DocumentationDone = true;
                renewal.RenewalDate = ActionDate;
                renewal.Audit.ModificationDate = ActionDate;
                renewal.Audit.ModifiedBy = ActionBy;
                _unitOfWork.ContractsRenewalRepository.Edit(renewal.ContractsRenewalCode, renewal);
            }
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// Returns the highest Serial cast to int plus one, or 1 when the table is empty; the CAST
        /// requires every Serial value to convert to an int.
        /// </summary>
        public int GetNextSerial()
        {

            // The connection is opened separately from the unit of work, so this read takes no
            // part in its commit.
            using (SqlConnection conn = new SqlConnection(GetConnectionByConfig()))
            {
                conn.Open();

                 var Query = @"SELECT ISNULL(MAX(CAST(Serial AS int)), 0) + 1 FROM ContractsRenewal;";

                return conn.QuerySingle<int>(Query);
            }
        }
    
        /// <summary>
        /// The branch connection string is chosen when the ReadTimeAttandancePayRoll parameter
        /// parses as false, and the payroll one otherwise. Convert.ToBoolean returns false for null
        /// and throws on text that is not a boolean.
        /// </summary>
        string GetConnectionByConfig()
        {
            var readTimeAttandancePayRoll = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey("ReadTimeAttandancePayRoll"));
            if (readTimeAttandancePayRoll == false)
                return ApplicationContext.ConnectionManager.BranchConnectionString;
            else
                return ApplicationContext.ConnectionManager.PayrollConnectionString;
        }
    }
}

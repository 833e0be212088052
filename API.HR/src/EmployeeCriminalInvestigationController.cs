/*
 * Serves criminal-record check entries for employees: list all, fetch by id, create, update,
 * delete, and search. Each action forwards its input to IEmployeeCriminalInvestigationAppService
 * and wraps the outcome with GetOk, while exceptions are turned into responses by
 * DALTATOException.GetException. Writes stamp an audit record on the DTO and set the service's LogData
 * before Save or Remove runs.
 */
using BLL.HR._IAppServices;
using DAL.HR;
using Microsoft.AspNetCore.Mvc;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.HR.Controllers
{
    public class EmployeeCriminalInvestigationController : DALTATOControllerBaseController
    {
        /// <summary>
        /// Holds the write context in its LogData property between the assignment and the Save or
        /// Remove call that follows it.
        /// </summary>
        private readonly IEmployeeCriminalInvestigationAppService _appService;
        public EmployeeCriminalInvestigationController(IEmployeeCriminalInvestigationAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }
        [HttpGet]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeCriminalInvestigationView)]
        public async Task<IActionResult> GetEmployeeCriminalInvestigation()
        {
            // Only the catch awaits anything; GetAll is called directly and its result is passed
            // straight to GetOk.
            try
            {
                var result = _appService.GetAll();
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeCriminalInvestigationEdit)]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPut("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeCriminalInvestigationEdit, (int)HRPrivileges.EmployeeCriminalInvestigationSave)]
        public async Task<IActionResult> Put(int id, Models.HR.EmployeeCriminalInvestigationSaveDto value)
        {
            // Replaces whatever Audit came in the body with a Modify stamp from ActionBy and
            // ActionDate.
            value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Modify);
            try
            {
                // Must precede Save so that the service logs the caller's IP address, user, menu
                // code and Windows user name, plus the auditing flag.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // The route id names the record to update; Post passes null in this position.
                _appService.Save(value, id);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeCriminalInvestigationAdd, (int)HRPrivileges.EmployeeCriminalInvestigationSave)]
        public async Task<IActionResult> Post([FromBody] Models.HR.EmployeeCriminalInvestigationSaveDto value)
        {
            value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Create);
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // A null id is what separates this create call from the update in Put.
                _appService.Save(value, null);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpDelete("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeCriminalInvestigationEdit)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // Returns the OK status value as the body; nothing about the removed record is
                // sent back.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [Route("GetEmployeeCriminalInvestigationSearch")]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeCriminalInvestigationView)]
        public async Task<IActionResult> GetEmployeeCriminalInvestigationSearch(Models.HR.EmployeeCriminalInvestigationSearchDto search)
        {
            try
            {
                // Passes the search model as it was posted; unlike some searches in this area, no
                // user id is set on it here.
                var result = _appService.GetAllSearch(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
    }
}

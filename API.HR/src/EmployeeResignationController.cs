/*
 * Records employee resignations: fetch one by id, create, delete, and run a search scoped to the
 * caller. Each action calls IEmployeeResignationAppService, wraps the result with GetOk, and sends
 * exceptions to DALTATOException.GetException. Writes go through SetServiceLogData so that the service
 * holds the request's log data before it saves or removes.
 */
using BLL.HR._IAppServices;
using DAL.HR;
using Microsoft.AspNetCore.Mvc;
using Models.HR.Personal;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.HR.Controllers
{
    public class EmployeeResignationController : DALTATOControllerBaseController
    {
		private readonly IEmployeeResignationAppService _appService;
        public EmployeeResignationController(IEmployeeResignationAppService appService,
			Microsoft.Extensions.Configuration.IConfiguration configuration,
            DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
			_appService = appService;
        }

        [HttpGet("{id}")]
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

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] EmployeeResignationSaveDto value)
        {
            try
            {
                // Unlike the other controllers here, the audit stamp is built inside the try
                // block, so a failure while building it also becomes an error response.
                value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Create);
                SetServiceLogData();
                // ActionDate goes to the service as the second argument, where other controllers
                // pass a record id or null.
                _appService.Save(value, ActionDate);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
		
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                 // LogData has to be set before Remove so that the removal is logged against this
                 // caller.
                 SetServiceLogData();
                _appService.Remove(id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOPermissionAction((int)HRPrivileges.EmployeeResignationView)]
        [HttpPost("GetEmployeeResignationSearch")]
        public async Task<IActionResult> GetEmployeeResignationSearch(EmployeeResignationSearcDto search)
        {
            try
            {
                // Any user id the client sent is overwritten with ActionBy, so the search always
                // runs for the caller.
                search.SrchUserId = ActionBy;
                var result = _appService.GetAllSearch(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }       
        /// <summary>
        /// Builds LogData from the base controller's IP address, user, menu code, Windows user name
        /// and auditing flag, and assigns it to the service.
        /// </summary>
        private void SetServiceLogData()
        {
            _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
        }
    }
}

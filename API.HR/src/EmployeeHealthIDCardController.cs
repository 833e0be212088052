/*
 * Handles health ID cards for employees: list all, fetch by id, create, update, delete, and
 * search. Each action calls IEmployeeHealthIDCardAppService and returns the result through GetOk,
 * and DALTATOException.GetException converts any failure into the response. Before Save or Remove, a
 * write puts an audit stamp on the DTO and gives the service the request's log data.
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
    public class EmployeeHealthIDCardController : DALTATOControllerBaseController
    {
        /// <summary>
        /// The service reads LogData from its own property, so each write sets it first and then
        /// calls Save or Remove.
        /// </summary>
        private readonly IEmployeeHealthIDCardAppService _appService;
        public EmployeeHealthIDCardController(IEmployeeHealthIDCardAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }
        [HttpGet]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeHealthIDCardView)]
        public async Task<IActionResult> GetEmployeeHealthIDCard()
        {
            // Any exception thrown by the service is caught here, and DALTATOException.GetException
            // produces the error response.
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
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeHealthIDCardEdit)]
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
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeHealthIDCardEdit, (int)HRPrivileges.EmployeeHealthIDCardSave)]
        public async Task<IActionResult> Put(int id, Models.HR.EmployeeHealthIDCardSaveDto value)
        {
            // Any Audit value sent in the body is discarded; a Modify stamp is built from ActionBy
            // and ActionDate instead.
            value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Modify);
            try
            {
                // IP address, user, menu code, Windows user name and the auditing flag all come
                // from the base controller; set here so Save can record them.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Identifies the record by the route id; a new record would get null here, as in
                // Post.
                _appService.Save(value, id);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeHealthIDCardAdd, (int)HRPrivileges.EmployeeHealthIDCardSave)]
        public async Task<IActionResult> Post([FromBody] Models.HR.EmployeeHealthIDCardSaveDto value)
        {
            value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Create);
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Null as the id makes this a create call, where Put passes the route id.
                _appService.Save(value, null);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpDelete("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeHealthIDCardEdit)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // The body carries the HttpStatusCode.OK value rather than the deleted record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [Route("GetEmployeeHealthIDCardSearch")]
        [DALTATOPermissionAction((int)HRPrivileges.EmployeeHealthIDCardView)]
        public async Task<IActionResult> GetEmployeeHealthIDCardSearch(Models.HR.EmployeeHealthIDCardSearchDto search)
        {
            try
            {
                // Forwards the posted search model unchanged; paging and filtering are done by the
                // service.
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

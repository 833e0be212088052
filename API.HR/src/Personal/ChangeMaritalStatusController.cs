/*
 * Exposes paged search, lookup by id, create, update and a per-employee marital status read for
 * change-of-marital-status records, delegating each to the injected application service. Search,
 * lookup and write actions are gated by permission attributes keyed on HRPrivileges values, and
 * the employee status read carries none. Writes stamp an audit object on the incoming DTO, set the
 * service's LogData from request details held by the base controller, then call Save, so the two
 * steps share state on the service instance. Any exception becomes a response through the shared
 * exception helper.
 */
using BLL.HR._IAppServices.Personal;
using DAL.HR;
using Microsoft.AspNetCore.Mvc;
using Models.HR.Personal;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System.Net;

namespace API.HR.Controllers.Personal
{
    public class ChangeMaritalStatusController : DALTATOControllerBaseController
    {
        
        /// <summary>
        /// Keeps LogData between its assignment and the Save call in each write action, so the
        /// assignment has to come first.
        /// </summary>
        private readonly IChangeMaritalStatusAppService _appService;

        public ChangeMaritalStatusController(
            IChangeMaritalStatusAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            IIntegrationManagerForCore integrationManagerForCore) : base(configuration, integrationManagerForCore)
        {
            _appService = appService;
        }

        [HttpPost("GetAllSearch")]
        [DALTATOPermissionAction((int)HRPrivileges.ChangeMaritalStatusView)]
        public async Task<IActionResult> GetAll(ChangeMaritalStatusSearchDto search)
        {
            try
            {
                // The search DTO is passed through unchanged; filtering and paging are left to the
                // service and its result is returned as produced.
                PagingResult<ChangeMaritalStatusGridDto> result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.ChangeMaritalStatusView)]
        public async Task<IActionResult> GetById(int id)
        {
            try
            {
                ChangeMaritalStatusDto result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [DALTATOPermissionAction((int)HRPrivileges.ChangeMaritalStatusAdd, (int)HRPrivileges.ChangeMaritalStatusSave)]
        public async Task<IActionResult> Post(ChangeMaritalStatusSaveDto dto)
        {
            // Built before the try block, so an exception from CreateFactory is not handled by the
            // catch below; no FillOptions is passed here, whereas Put passes Modify.
            dto.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate);

            try
            {
                // Set immediately before Save so that the call runs with this request's IP
                // address, user, menu and auditing flag.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(dto);

                // The body is the HttpStatusCode.OK value rather than the saved record, so this
                // response carries no data from the saved entity.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPut]
        [DALTATOPermissionAction((int)HRPrivileges.ChangeMaritalStatusEdit, (int)HRPrivileges.ChangeMaritalStatusSave)]
        public async Task<IActionResult> Put(ChangeMaritalStatusSaveDto dto)
        {
            // Uses the same Save path as Post; only FillOptions.Modify on the audit and the edit
            // permission pair differ.
            dto.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.Modify);

            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(dto);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        

        [HttpGet("GetEmployeeMaritalStatus/{employeeCode}")]
        public async Task<IActionResult> GetEmployeeMaritalStatus(int employeeCode)
        {
            try
            {
                // The result is nullable and a null is passed straight to GetOk rather than turned
                // into a not-found response.
                byte? result = _appService.GetEmployeeMaritalStatus(employeeCode);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
    }
}

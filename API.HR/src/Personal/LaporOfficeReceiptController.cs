/*
 * Exposes paged search, lookup by id, create, update and delete for Lapor office receipt records
 * over HTTP, with every action guarded by an HRPrivileges permission attribute. The request and
 * response types are the WorkCube search, grid, detail and save DTOs, handed unchanged to the
 * injected application service. Create and update stamp an audit object onto the DTO, and each
 * write, including delete, first sets the service's LogData from request details on the base
 * controller and then calls the service, so that assignment must precede the call. Any exception
 * becomes a response through the shared exception helper.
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
    public class LaporOfficeReceiptController : DALTATOControllerBaseController
    {
        
        /// <summary>
        /// The same instance receives LogData and then the Save or Delete call, so each write
        /// depends on this shared state being set just before.
        /// </summary>
        private readonly ILaporOfficeReceiptAppService _appService;

        public LaporOfficeReceiptController(
            ILaporOfficeReceiptAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            IIntegrationManagerForCore integrationManagerForCore) : base(configuration, integrationManagerForCore)
        {
            _appService = appService;
        }

        [HttpPost("GetAllSearch")]
        [DALTATOPermissionAction((int)HRPrivileges.LaporOfficeReceiptView)]
        public async Task<IActionResult> GetAll(WorkCubeSearchDto search)
        {
            try
            {
                // Filtering and paging are left entirely to the service; the paged result is
                // returned as produced.
                PagingResult<WorkCubeGridDto> result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.LaporOfficeReceiptView)]
        public async Task<IActionResult> GetById(int id)
        {
            try
            {
                WorkCubeDto result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [DALTATOPermissionAction((int)HRPrivileges.LaporOfficeReceiptAdd, (int)HRPrivileges.LaporOfficeReceiptSave)]
        public async Task<IActionResult> Post(WorkCubeSaveDto dto)
        {
            // Built outside the try block, so a failure here bypasses the catch; no FillOptions is
            // given, whereas Put passes Modify.
            dto.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate);

            try
            {
                // Assigned right before Save so that the call sees this request's IP address,
                // user, menu and auditing flag.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(dto);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPut]
        [DALTATOPermissionAction((int)HRPrivileges.LaporOfficeReceiptEdit, (int)HRPrivileges.LaporOfficeReceiptSave)]
        public async Task<IActionResult> Put(WorkCubeSaveDto dto)
        {
            // Reuses Save; the Modify option on the audit and the edit permission are what set
            // this apart from Post.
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

        [HttpDelete("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.LaporOfficeReceiptDelete)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                // Delete receives only the id, so LogData set here is the only request context the
                // service gets for this call.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Delete(id);

                // Replies with the status enum value as the body, the same shape as the other
                // write actions.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
    }
}

/*
 * Exposes paged search, lookup by id, create, update and delete for military data records, each
 * guarded by an HRPrivileges permission attribute and delegated to the injected application
 * service. Create and update attach an audit object to the save DTO, with the update passing
 * FillOptions.Modify, and both end in the same Save call. Every write, delete included, first
 * assigns the service's LogData from request details on the base controller, so that assignment
 * has to happen before the service call. Any exception is turned into a response by the shared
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
    public class MilitaryDataController : DALTATOControllerBaseController
    {
        
        /// <summary>
        /// Holds LogData between the assignment and the Save or Delete call in each write action.
        /// </summary>
        private readonly IMilitaryDataAppService _appService;

        public MilitaryDataController(
            IMilitaryDataAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            IIntegrationManagerForCore integrationManagerForCore) : base(configuration, integrationManagerForCore)
        {
            _appService = appService;
        }

        [HttpPost("GetAllSearch")]
        [DALTATOPermissionAction((int)HRPrivileges.MilitaryDataView)]
        public async Task<IActionResult> GetAll(MilitaryDataSearchDto search)
        {
            try
            {
                // Hands the search DTO to the service unchanged and returns its paged result as
                // is.
                PagingResult<MilitaryDataGridDto> result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.MilitaryDataView)]
        public async Task<IActionResult> GetById(int id)
        {
            try
            {
                MilitaryDataDto result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [DALTATOPermissionAction((int)HRPrivileges.MilitaryDataAdd, (int)HRPrivileges.MilitaryDataSave)]
        public async Task<IActionResult> Post(MilitaryDataSaveDto dto)
        {
            // Created before the try block, so an exception from CreateFactory escapes the catch
            // below; the absence of FillOptions is what separates this from Put.
            dto.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate);

            try
            {
                // Set right before Save so that the call runs with this request's IP address,
                // user, menu and auditing flag.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(dto);

                // The body is the HttpStatusCode.OK value, not the saved record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPut]
        [DALTATOPermissionAction((int)HRPrivileges.MilitaryDataEdit, (int)HRPrivileges.MilitaryDataSave)]
        public async Task<IActionResult> Put(MilitaryDataSaveDto dto)
        {
            // Goes through the same Save as Post; only the Modify option and the edit permission
            // pair differ.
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
        [DALTATOPermissionAction((int)HRPrivileges.MilitaryDataDelete)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                // Delete takes only the id, so the LogData assigned here is the only other request
                // context the service gets.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Delete(id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
    }
}

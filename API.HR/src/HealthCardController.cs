/*
 * Manages health cards: list all, fetch by id, create, update, delete, and search. Actions forward
 * their input to IHealthCardAppService, wrap the result with GetOk, and let
 * DALTATOException.GetException shape any failure into the response. Writes stamp audit data on the
 * DTO and load the service's LogData first, and searches are tied to the calling user.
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
    public class HealthCardController : DALTATOControllerBaseController
    {
        /// <summary>
        /// Each write assigns this service's LogData property and then calls it, so both steps
        /// belong to the same request.
        /// </summary>
        private readonly IHealthCardAppService _appService;
        public HealthCardController(IHealthCardAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }
        [HttpGet]
        [DALTATOPermissionAction((int)HRPrivileges.HealthCardView)]
        public async Task<IActionResult> GetHealthCard()
        {
            // The try covers only the service call; DALTATOException.GetException turns any exception
            // into the returned result.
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
        [DALTATOPermissionAction((int)HRPrivileges.HealthCardEdit)]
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
        [DALTATOPermissionAction((int)HRPrivileges.HealthCardEdit, (int)HRPrivileges.HealthCardSave)]
        public async Task<IActionResult> Put(int id, Models.HR.HealthCardSaveDto value)
        {
            // Overwrites the body's Audit with a Modify stamp taken from ActionBy and ActionDate.
            value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Modify);
            try
            {
                // Loads the caller's IP address, user, menu code, Windows user name and auditing
                // flag into the service before Save uses them.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // The route id tells the service which card to update; Post sends null here.
                _appService.Save(value, id);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [DALTATOPermissionAction((int)HRPrivileges.HealthCardAdd, (int)HRPrivileges.HealthCardSave)]
        public async Task<IActionResult> Post([FromBody] Models.HR.HealthCardSaveDto value)
        {
            value.Audit = SharedKernel.Global.Dto.CreateModifyDto.CreateFactory(ActionBy, ActionDate, SharedKernel.Global.FillOptions.Create);
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // The null id marks this Save as a create.
                _appService.Save(value, null);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpDelete("{id}")]
        [DALTATOPermissionAction((int)HRPrivileges.HealthCardEdit)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // Answers with the OK status value as the body, not with the deleted card.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [Route("GetHealthCardSearch")]
        [DALTATOPermissionAction((int)HRPrivileges.HealthCardView)]
        public async Task<IActionResult> GetHealthCardSearch(Models.HR.HealthCardSearchDto search)
        {
            try
            {
                // Replaces any client-sent user id with ActionBy before the search runs, so
                // results are fetched for the caller.
                search.SrchUserId = ActionBy;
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

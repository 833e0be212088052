/*
 * Exposes employee records and payroll helpers over HTTP: listing, lookup by id, create, update,
 * delete, search, the next file number, salary details, monthly tax, monthly insurance, filtering
 * by section, and social-insurance calculation. Every action hands its input to the injected
 * IEmployeeAppService and wraps the service's result with GetOk from the base controller. Each
 * write first stamps the DTO with an audit record built from the base controller's ActionBy and
 * ActionDate. It then assigns the service's LogData and only then calls Save or Remove, so the
 * service has both before it changes anything. Any exception goes to DALTATOException.GetException,
 * and the awaited result of that call becomes the response.
 */
using AutoMapper;
using BLL.HR;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.Personal;
using DAL.HR;
using DAL.HR.Model;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Models.HR;
using Models.HR.BasicData.HumanResource;
using Models.HR.BasicData.Payroll;
using Models.HR.Personal;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.HR.Controllers
{
    public class EmployeeController : DALTATOControllerBaseController
    {
        /// <summary>
        /// LogData is a settable property on this field rather than a call argument, so every write
        /// action assigns it right before the call that needs it.
        /// </summary>
        private readonly IEmployeeAppService _appService;
        public EmployeeController(IEmployeeAppService appService,
             Microsoft.Extensions.Configuration.IConfiguration configuration,
             DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region Employee

        [DALTATOPermissionAction(4301)]
        [HttpGet]
        public async Task<IActionResult> GetEmployee()
        {
            // The action is async only so that the catch can await DALTATOException.GetException; the
            // service calls themselves are not awaited.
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

        [HttpGet("GetList")]
        public async Task<IActionResult> GetList()
        {
            try
            {
                var result = _appService.GetList();
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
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

        [DALTATOPermissionAction(4303, 4305)]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, EmployeeSaveDto value)
        {
            // Overwrites any Audit the client sent with a Modify stamp built from ActionBy and
            // ActionDate. This happens before the try block.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.Modify);
            try
            {
                // Gathers the caller's IP address, user, menu code, Windows user name and the
                // auditing flag from the base controller; it must be in place before Save runs.
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // The id from the route, not anything in the body, tells the service which record
                // to change.
                _appService.Save(value, id);
                // Echoes the DTO as it stands after Save, including the audit stamp added above.
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOPermissionAction(4302, 4305)]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] EmployeeSaveDto value)
        {
            // FillOptions.Create, where Put uses Modify, marks the stamp as a creation.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.Create);
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Passes 0 as the id where Put passes the route id; the other controllers in this
                // area pass null for a new record.
                _appService.Save(value, 0);
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOPermissionAction(4304)]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = LogData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // The response body is the HttpStatusCode.OK value itself, not the removed record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOPermissionAction(4301)]
        [HttpPost]
        [Route("GetEmployeeSearch")]
        public async Task<IActionResult> GetEmployeeSearch(SearchEmployeeModel search)
        {
            try
            {
                // Calls the GetAll overload that takes the search model; filtering and paging are
                // left entirely to the service.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOPermissionAction(4301)]
        [HttpGet]
        [Route("GetNextFileNumber")]
        public async Task<IActionResult> GetNextFileNumber()
        {
            try
            {
                // The service works the number out on every call; the controller keeps no counter
                // of its own.
                var result = _appService.GetNextFileNumber();
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("GetSalaryDetails")]
        public async Task<IActionResult> GetSalaryDetails()
        {
            try
            {
                var result = _appService.GetSalaryDetails();
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("CalcMonthlyTax")]
        public async Task<IActionResult> CalcMonthlyTax(double amount)
        {
            try
            {
                var result = _appService.CalcMonthlyTax(amount);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("CalcMonthlyInsurance")]
        public async Task<IActionResult> CalcMonthlyInsurance(byte insuranceCode, double insurableAmount)
        {
            try
            {
                // Both query values go to the service unchanged, and the controller does no range
                // check on either.
                var result = _appService.CalcMonthlyInsurance(insuranceCode, insurableAmount);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("GetEmployeesBySectionAndFilter")]
        public async Task<IActionResult> GetEmployeesBySectionAndFilter(byte locationCode, string sectionCode, string filter = "")
        {
            try
            {
                // The controller adds ActionBy itself rather than taking it from the request. If
                // the query omits filter, an empty string is passed instead.
                var result = _appService.GetEmployeesBySectionAndFilter(locationCode, sectionCode, ActionBy, filter);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        [Route("CalculateSocialInsurance")]
        public async Task<IActionResult> CalculateSocialInsurance(EmployeeSocialInsuranceCalcDto model)
        {
            try
            {
                // Unlike CalcMonthlyInsurance, the inputs arrive as a body model rather than as
                // query values. The service's result is returned as it is.
                var result = _appService.CalculateSocialInsurance(model);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
        #endregion

    }
}

// Stand-in for the maker's framework: API base controller; the caller comes from request headers.
using DALTATO.Integration;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;

namespace DALTATO.ApiCoreBase;

[ApiController]
[Route("api/[controller]")]
public abstract class DALTATOControllerBaseController : ControllerBase
{
    protected IConfiguration Configuration { get; }

    protected DALTATOControllerBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager)
    {
        Configuration = configuration;
    }

    protected int ActionBy => int.TryParse(Request.Headers["UserId"], out var userId) ? userId : 0;
    protected string MenuCode => Request.Headers["MenuCode"].ToString();
    protected string WinUserName => Request.Headers["WinUserName"].ToString();
    protected string IPAddress => HttpContext.Connection.RemoteIpAddress?.ToString();
    protected DateTime ActionDate { get; } = DateTime.Now;
    protected bool IsAuditingDataEnabled => Configuration.GetValue<bool>("AppSettings:IsAuditingDataEnabled");

    protected IActionResult GetOk(object value) => Ok(value);
}

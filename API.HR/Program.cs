using BLL.HR;
using DAL.HR;
using DAL.HR.ApplicationContext;
using DALTATO.Integration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using Npgsql;

// DateTime values are local times (DateTime.Now), stored in timestamp without time zone.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls("http://127.0.0.1:5000");
var settings = builder.Configuration.GetSection("AppSettings");
ConnectionManager.BranchConnectionString = builder.Configuration.GetConnectionString("Branch");
ConnectionManager.PayrollConnectionString = builder.Configuration.GetConnectionString("Payroll");
ConnectionManager.CountryCode = AppConfiguration.CountryCode = settings["CountryCode"] ?? "EG";
ConnectionManager.SyncWithPayroll = settings.GetValue<bool>("SyncWithPayroll");
AppConfiguration.CurrentLanguage = settings.GetValue<int>("CurrentLanguage");

builder.Services.AddDbContext<HRContext>(options => options.UseNpgsql(ConnectionManager.BranchConnectionString));
builder.Services.AddScoped<IUnitOfWork, UnitOfWork>();
builder.Services.AddAutoMapper(config => config.AddProfile<HRMappingProfile>());
// Every app service of BLL.HR against the interfaces it declares itself (not those of its base class).
foreach (var service in typeof(HRMappingProfile).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.Name.EndsWith("AppService")))
{
    var inherited = service.BaseType?.GetInterfaces() ?? [];
    foreach (var contract in service.GetInterfaces().Except(inherited).Where(i => i != typeof(BLL.HR._IAppServices.ILogData)))
    {
        builder.Services.AddScoped(contract, service);
    }
}
builder.Services.AddSingleton<IIntegrationManagerForCore, IntegrationManagerForCore>();
builder.Services.AddControllers();

var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    // The schema comes from HRContext. EnsureCreated would skip it here, since the stand-in's own
    // HRStatus table already exists, so the tables are created unless they are there already.
    try
    {
        scope.ServiceProvider.GetRequiredService<HRContext>().GetService<IRelationalDatabaseCreator>().CreateTables();
    }
    catch (PostgresException e) when (e.SqlState == PostgresErrorCodes.DuplicateTable)
    {
    }
}
app.MapControllers();
app.Run();

public partial class Program { }

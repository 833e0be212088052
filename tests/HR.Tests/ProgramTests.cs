/*
 * Checks the application's start through the fixture's web factory. The dbo schema must hold one
 * table for each table that HRContext maps, plus one more. Every app service interface that has a
 * concrete class must resolve from DI, and an unknown id must answer 400 with the resource text.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Xunit;

namespace HR.Tests;

/// <summary>The program's start: the schema made from HRContext and every part registered.</summary>
[Collection("HR")]
public class ProgramTests(HRFixture hr)
{
    [Fact]
    public void StartCreatesEveryTableOfTheModelInSchemaDbo()
    {
        using var scope = hr.Factory.Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<DAL.HR.ApplicationContext.HRContext>();
        using var connection = new NpgsqlConnection(hr.ConnectionString);
        connection.Open();
        using var command = new NpgsqlCommand("SELECT count(*) FROM information_schema.tables WHERE table_schema = 'dbo'", connection);
        // Distinct names are counted because several entity types can share one table; types with
        // no table name are left out.
        var tables = context.Model.GetEntityTypes().Select(t => t.GetTableName()).Where(t => t != null).Distinct().Count();
        Assert.Equal(tables + 1, Convert.ToInt32(command.ExecuteScalar())); // + the stand-in's HRStatus
    }

    [Fact]
    public void EveryImplementedAppServiceInterfaceResolves()
    {
        var assembly = typeof(BLL.HR.HRMappingProfile).Assembly;
        // Interfaces ending in AppService are kept only if some non-abstract class in the same
        // assembly implements them.
        var implemented = assembly.GetTypes().Where(t => t.IsInterface && t.Name.EndsWith("AppService")
            && assembly.GetTypes().Any(c => c.IsClass && !c.IsAbstract && t.IsAssignableFrom(c))).ToList();
        using var scope = hr.Factory.Services.CreateScope();
        // The count guards against the filter matching nothing, in which case Assert.All would
        // pass with no checks.
        Assert.True(implemented.Count > 30);
        Assert.All(implemented, contract => Assert.NotNull(scope.ServiceProvider.GetRequiredService(contract)));
    }

    [Fact]
    public async Task UnknownIdAnswers400WithTheNotExistdataText()
    {
        // The raw client is used so that the status code and the body text can be checked
        // directly.
        var response = await hr.Client.GetAsync("api/HealthCard/999999");
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Equal(Models.HR.Resource.HRCommonRes.NotExistdata, await response.Content.ReadAsStringAsync());
    }
}

/*
 * Shared by every test class in the "HR" collection. The constructor finds the solution root and
 * reads the Branch connection string, from the environment variable first and then from
 * API.HR/appsettings.json. It then rebuilds the dbo schema from the SQL script under
 * stubs/postgres, starts the program and adds security users 1 and 2. xUnit makes one instance for
 * the collection and disposes it at the end, so all tests share one database and rely on Unique
 * for distinct keys. Tests seed with Sql or Scalar, call HTTP through Send or Fails, and resolve
 * services through Service.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using DAL.HR;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Xunit;

namespace HR.Tests;

/// <summary>
/// The started program (WebApplicationFactory) on a fresh dbo schema of the PostgreSQL stand-in.
/// </summary>
public sealed class HRFixture : IDisposable
{
    public WebApplicationFactory<Program> Factory { get; }
    public HttpClient Client { get; }
    public string ConnectionString { get; }
    /// <summary>
    /// The counter starts from the low 16 bits of the tick count (0 to 65535), and Unique
    /// increments it.
    /// </summary>
    private int _unique = Environment.TickCount & 0xFFFF;

    public HRFixture()
    {
        // Set before any Npgsql connection is opened in this process.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "HR.sln"))) root = Path.GetDirectoryName(root)!;
        var settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "API.HR", "appsettings.json")));
        ConnectionString = Environment.GetEnvironmentVariable("ConnectionStrings__Branch")
            ?? settings.RootElement.GetProperty("ConnectionStrings").GetProperty("Branch").GetString()!;
        // Dropping with CASCADE removes every object in dbo, so each run starts from the script's
        // empty tables.
        Sql("DROP SCHEMA IF EXISTS dbo CASCADE;" + File.ReadAllText(Path.Combine(root, "stubs", "postgres", "standin.sql")));
        Factory = new WebApplicationFactory<Program>();
        Client = Factory.CreateClient(); // starts the program: the schema exists from here
        // OVERRIDING SYSTEM VALUE lets the fixed codes 1 and 2 go into an identity column. The
        // tests use these codes as UserId values.
        Sql("INSERT INTO securityuser (securityusercode, name, arabic_name) OVERRIDING SYSTEM VALUE VALUES (1, 'caller', 'caller'), (2, 'other', 'other')");
        // Every request through Client sends UserId 1 unless Request adds a different one.
        Client.DefaultRequestHeaders.Add("UserId", "1");
    }

    /// <summary>A number no other row of this run has taken.</summary>
    public int Unique() => Interlocked.Increment(ref _unique);

    /// <summary>
    /// Runs the statement through Scalar and ignores the result. For object, a statement that
    /// returns no row gives null.
    /// </summary>
    public void Sql(string sql, object? param = null) => Scalar<object>(sql, param);

    public T Scalar<T>(string sql, object? param = null)
    {
        using var connection = new NpgsqlConnection(ConnectionString);
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        if (param != null)
            foreach (var p in param.GetType().GetProperties()) command.Parameters.AddWithValue(p.Name, p.GetValue(param) ?? DBNull.Value);
        // ExecuteScalar gives the first column of the first row, which Convert.ChangeType turns
        // into T.
        return (T)Convert.ChangeType(command.ExecuteScalar(), typeof(T));
    }

    /// <summary>An active employee made by SQL and linked to the caller (UserId 1) in SecurityUserEmployee.</summary>
    public int NewEmployee(string name = "Employee", int user = 1)
    {
        // n serves as both the file number and the name suffix, so both are distinct.
        var n = Unique();
        var code = Scalar<int>("INSERT INTO employees (filenumber, name, arabic_name, active, isinternaltrainer) VALUES (@n, @name, @name, 1, false) RETURNING employeecode",
            new { n, name = $"{name} {n}" });
        Sql("INSERT INTO securityuseremployee (securityusercode, employeecode) VALUES (@user, @code)", new { user, code });
        return code;
    }

    /// <summary>Calls the program as user (UserId 1 by default) and parses the successful answer.</summary>
    public async Task<JsonNode> Send(HttpMethod method, string url, object? body = null, int user = 1)
    {
        using var response = await Client.SendAsync(Request(method, url, body, user));
        var text = await response.Content.ReadAsStringAsync();
        // The body text is the assertion message, so a failing call shows the server's answer.
        Assert.True(response.IsSuccessStatusCode, text);
        return JsonNode.Parse(text)!;
    }

    /// <summary>Calls the program and expects 400 with exactly this message.</summary>
    public async Task Fails(string message, HttpMethod method, string url, object? body = null, int user = 1)
    {
        using var response = await Client.SendAsync(Request(method, url, body, user));
        Assert.Equal((HttpStatusCode.BadRequest, message), (response.StatusCode, await response.Content.ReadAsStringAsync()));
    }

    private static HttpRequestMessage Request(HttpMethod method, string url, object? body, int user)
    {
        var request = new HttpRequestMessage(method, url) { Content = body == null ? null : JsonContent.Create(body) };
        // User 1 already comes from the default header, so a header is added only for other users.
        if (user != 1) request.Headers.Add("UserId", user.ToString());
        return request;
    }

    /// <summary>Resolves a service as a controller gets it, in its own scope, with LogData set first.</summary>
    public T Service<T>(out IServiceScope scope) where T : notnull
    {
        // The caller gets the scope through out and must dispose it when it is done with the
        // service.
        scope = Factory.Services.CreateScope();
        var service = scope.ServiceProvider.GetRequiredService<T>();
        if (service is BLL.HR._IAppServices.ILogData log)
            log.LogData = LogData.CreateLogData("127.0.0.1", 1, "HR", "tester", true);
        return service;
    }

    public void Dispose()
    {
        Client.Dispose();
        Factory.Dispose();
    }
}

[CollectionDefinition("HR")]
public class HRCollection : ICollectionFixture<HRFixture> { }

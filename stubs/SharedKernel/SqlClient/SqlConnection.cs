// Stand-in for the maker's framework: SqlConnection handing on to PostgreSQL (Npgsql) so the given SQL runs unchanged.
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Npgsql;

namespace System.Data.SqlClient;

/// <summary>
/// Unlike the System.Data.SqlClient class, which talks to SQL Server, every member here goes to an
/// NpgsqlConnection, so connection strings and SQL must suit PostgreSQL.
/// </summary>
public sealed class SqlConnection : DbConnection
{
    private readonly NpgsqlConnection _inner;

    public SqlConnection(string connectionString)
    {
        _inner = new NpgsqlConnection(connectionString);
    }

    [AllowNull]
    public override string ConnectionString
    {
        get => _inner.ConnectionString;
        set => _inner.ConnectionString = value;
    }

    public override string Database => _inner.Database;
    public override string DataSource => _inner.DataSource;
    public override string ServerVersion => _inner.ServerVersion;
    public override ConnectionState State => _inner.State;

    public override void ChangeDatabase(string databaseName) => _inner.ChangeDatabase(databaseName);
    public override void Open() => _inner.Open();
    public override Task OpenAsync(CancellationToken cancellationToken) => _inner.OpenAsync(cancellationToken);
    public override void Close() => _inner.Close();
    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _inner.BeginTransaction(isolationLevel);
    protected override DbCommand CreateDbCommand() => _inner.CreateCommand();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _inner.Dispose();
        }
        base.Dispose(disposing);
    }
}

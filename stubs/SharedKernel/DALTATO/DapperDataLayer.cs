// Stand-in for the maker's framework: runs a query through Dapper on its own connection.
using System.Data.SqlClient;
using Dapper;

namespace DALTATO.Dapper;

public static class DapperDataLayer
{
    public static IEnumerable<T> Query<T>(string connectionString, string sql, object param)
    {
        using var connection = new SqlConnection(connectionString);
        return connection.Query<T>(sql, param).ToList();
    }
}

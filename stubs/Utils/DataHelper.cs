// Replacement for the maker's H3.Core data library (no registry serves it). SQL Server can't be
// had here, so the stored procedure runs on PostgreSQL through Npgsql, as a function:
// select <name>(@p, ...), each SqlParameter's name and value handed on.
using System.Data.SqlClient;
using System.Linq;
using Npgsql;

namespace H3.Core
{
    public class DataHelper
    {
        public static object ExecuteScalar(string connectionString, string storedProcedureName, params SqlParameter[] parameters)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            using (var command = new NpgsqlCommand("select " + storedProcedureName + "(" + string.Join(", ", parameters.Select(p => p.ParameterName)) + ")", connection))
            {
                foreach (var p in parameters)
                    command.Parameters.AddWithValue(p.ParameterName.TrimStart('@'), p.Value);
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}

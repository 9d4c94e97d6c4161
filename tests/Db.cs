using System.Data;
using System.Data.SqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The shop's database as the sites reach it (SqlClient to the server in their Web.config),
    /// for the rows a test makes itself and the rows it checks afterwards.
    /// </summary>
    public static class Db
    {
        public const string ConnectionString = "Data Source=127.0.0.1,11433;Initial Catalog=veltalix;User ID=sa;Password=veltalix;";

        /// <summary>Runs a statement; values go in as @p0, @p1, ...</summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>The rows of a query; values go in as @p0, @p1, ...</summary>
        public static DataTable Rows(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                var table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }
}

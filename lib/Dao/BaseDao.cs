/*
 * Opens one PostgreSQL connection on construction and runs every Query and Execute over it until
 * Dispose closes it. Derived DAOs share that connection across calls; a caller using BaseDao
 * directly wraps it in a using block. Command binds the values in order as p0, p1, ... for the SQL
 * to use as @p0, @p1.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace Dao
{
    /// <summary>
    /// One open connection to the database named by the "SmGw" connection string; values are
    /// passed as the parameters @p0, @p1, ... in their order.
    /// </summary>
    public class BaseDao : IDisposable
    {
        private NpgsqlConnection conn;

        public BaseDao()
        {
            conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SmGw"].ConnectionString);
            conn.Open();
        }

        public DataTable Query(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(sql, values)))
            {
                adapter.Fill(dt);
            }
            return dt;
        }

        public int Execute(string sql, params object[] values)
        {
            using (NpgsqlCommand cmd = Command(sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        private NpgsqlCommand Command(string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                // A C# null is sent as database NULL, and an array such as string[] binds as one
                // array parameter that the SQL can unnest or test with ANY.
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }
}

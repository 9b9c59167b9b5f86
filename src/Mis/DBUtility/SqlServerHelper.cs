/*
 * Runs every SQL statement for the ledger classes against the MisDB connection string. Query fills
 * a DataSet through a data adapter and ExecuteSql returns the affected-row count. Each call opens
 * and disposes its own connection.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Mis.DBUtility
{
    /// <summary>
    /// 数据库访问
    /// </summary>
    public static class SqlServerHelper
    {
        /// <summary>
        /// 连接字符串 (Web.config: MisDB)
        /// </summary>
        public static string connectionString
        {
            // Read from configuration on every call; a missing MisDB entry makes the indexer
            // return null, and reading ConnectionString then throws NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["MisDB"].ConnectionString; }
        }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        public static DataSet Query(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                SqlDataAdapter sda = new SqlDataAdapter(sql, con);
                // AddRange throws ArgumentException if a SqlParameter already belongs to another
                // command, so callers build new parameters for each call, as every ledger method
                // does.
                sda.SelectCommand.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself; a query with no rows still yields
                // one empty table.
                sda.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行增删改，返回影响的行数
        /// </summary>
        public static int ExecuteSql(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddRange(parameters);
                // Unlike the adapter, SqlCommand needs the connection opened by hand before
                // ExecuteNonQuery; the using block disposes it after the count is returned.
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}

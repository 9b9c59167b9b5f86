/*
 * Holds one lazily created SqlConnection per instance for text queries, built from the same
 * connection string as DBSQLServer. GetScalar and GetAllCount run a query through CreateCommand
 * and return ExecuteScalar's result, the first column of the first row, which leaves the
 * connection open. GetCurrentPage opens the connection itself, reads one page and closes it, so it
 * can be called on a fresh instance.
 */
using System;
using System.Data.SqlClient;
using System.Data;

/// <summary>
/// SqlDB 的摘要说明
/// </summary>
namespace Mis.DAL.MisDBSQLServer
{
    public class DBSQLServer_nongzi
    {
        private SqlConnection con;

        public void Open()
        {
            if (con == null)
                con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);

            if (con.State == ConnectionState.Closed)
                con.Open();
        }

        /// <summary>
        /// 返回sql命令
        /// </summary>
        public SqlCommand CreateCommand(string sqlstr)
        {
            Open();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = sqlstr;
            cmd.Connection = con;
            return cmd;
        }


        /// <summary>
        /// 统计
        /// </summary>
        public Object GetScalar(string sqlstr)
        {

            SqlCommand cmd = CreateCommand(sqlstr);
            // Returns null when the query yields no rows, so callers casting the count must handle
            // that case.
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// 分页返回数据集
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="pageIndex">当前页码，从0开始</param>
        /// <param name="pageSize">每页大小</param>
        public DataSet GetCurrentPage(string sql, int pageIndex, int pageSize)
        {
            int beginIndex = pageIndex * pageSize;

            string szSQL = sql;

            SqlCommand comm = new SqlCommand(szSQL);

            DataSet ds = new DataSet();

            SqlDataAdapter da = new SqlDataAdapter(comm);

            // Open is needed here because the command was built without CreateCommand; it also
            // creates the connection if none exists yet or Dispose has cleared it.
            Open();
            da.SelectCommand.Connection = con;

            da.Fill(ds, beginIndex, pageSize, "en_info");

            comm.Dispose();
            Close();

            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 获取总记录数
        /// </summary>
        public Object GetAllCount(string sql)
        {

            string szSQL = sql;

            return GetScalar(szSQL);

        }

        #region IDisposable 成员

        private void Close()
        {

            if (con != null)
            {

                con.Close();

            }

        }

        public void Dispose()
        {

            if (con != null)
            {

                con.Dispose();

                con = null;

            }

        }
        #endregion
    }
}

/*
 * Wraps one lazily created SqlConnection per instance for running text queries. Open creates and
 * opens it, CreateCommand binds commands to it, GetScalar and GetAllCount return the row count of
 * a query, and GetCurrentPage fills one page of rows and then closes the connection. The
 * connection stays open between a count and the page fetch. Dispose releases it, so a later Open
 * builds a new one.
 */
using System;
using System.Data.SqlClient;
using System.Data;

/// <summary>
/// SqlDB 的摘要说明
/// </summary>
namespace Mis.DAL.MisDBSQLServer
{
    /// <summary>
    /// This matches DBSQLServer_nongzi except that GetScalar counts rows instead of reading one
    /// value, and GetCurrentPage does not call Open, so it needs an earlier GetAllCount.
    /// </summary>
    public class DBSQLServer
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

            SqlDataAdapter _dap = new SqlDataAdapter();
            _dap.SelectCommand = cmd;

            DataSet _ds = new DataSet();
            _dap.Fill(_ds);

            int icount = 0;
            // Missing tables or zero rows leave the count at 0, so the result is always a boxed
            // int, never null.
            if (_ds != null && _ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                icount = _ds.Tables[0].Rows.Count;
            }

            return icount;
        }

        /// <summary>
        /// 分页返回数据集
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="pageIndex">当前页码，从0开始</param>
        /// <param name="pageSize">每页大小</param>
        public DataSet GetCurrentPage(string sql, int pageIndex, int pageSize)
        {
            // Paging is zero-based: pageIndex 2 with pageSize 10 gives beginIndex 20, so Fill
            // skips 20 rows and keeps up to 10 in the table named en_info.
            int beginIndex = pageIndex * pageSize;

            string szSQL = sql;

            SqlCommand comm = new SqlCommand(szSQL);

            DataSet ds = new DataSet();

            SqlDataAdapter da = new SqlDataAdapter(comm);

            da.SelectCommand.Connection = con;

            da.Fill(ds, beginIndex, pageSize, "en_info");

            comm.Dispose();
            // Close keeps the connection object, so a later Open on this instance reopens it
            // rather than creating a new one.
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

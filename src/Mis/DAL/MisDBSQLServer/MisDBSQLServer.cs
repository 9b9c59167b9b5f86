/*
 * Wraps one SqlConnection, built from SqlServerHelper's connection string and shared by every
 * command this object makes. Open creates the connection on first use and opens it whenever it is
 * closed. CreateCommand and GetScalar leave it open; GetCurrentPage closes it after filling, and
 * Dispose releases it.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Mis.DAL.MisDBSQLServer
{
    public class MisDBSQLServer
    {
        /// <summary>
        /// Null until the first Open and again after Dispose, which lets Open build a fresh
        /// connection.
        /// </summary>
        private SqlConnection con = null;
        public void Open()
        {
            if (con == null)
                con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
            if (con.State == ConnectionState.Closed)
                con.Open();
        }
       
        /// <summary>
        /// 创建SqlCommand对象，为执行T-SQL做准备
        /// </summary>
        /// <param name="sqlstr">T_SQL查询语句</param>
        /// <returns>创建SqlCommand对象</returns>
        public SqlCommand CreateCommand(string sqlstr)
        {
            Open();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sqlstr;
            cmd.Connection = con;
            return cmd;
        }

        /// <summary>
        /// 执行T-SQL语句（有返回值的）
        /// </summary>
        /// <param name="sqlstr">T_SQL语句</param>
        /// <returns>返回值</returns>
        public object GetScalar(string sqlstr)
        {
            SqlCommand cmd = CreateCommand(sqlstr);
            return cmd.ExecuteScalar();

        }
       
        public DataSet GetCurrentPage(int pageIndex,int pageSize)
        {
            // pageIndex counts from 0: pageIndex 2 with pageSize 10 gives start 20, so rows 21 to
            // 30 are kept. Fill with a start record still reads the skipped rows from the server
            // and then drops them.
            int start=pageIndex*pageSize;
            string strSql = "select * from [en_info] where business_scope='食品生产'";
            SqlCommand cmd = new SqlCommand(strSql);
            DataSet ds = new DataSet();
            SqlDataAdapter sda = new SqlDataAdapter(cmd);
            // Open creates con when needed. Close afterwards shuts it, and the next Open reopens it.
            Open();
            sda.SelectCommand.Connection = con;
            sda.Fill(ds, start, pageSize, "en_info");
            cmd.Dispose();
            Close();
            sda.Dispose();
            return ds;
        }
        public object GetAllCount()
        {
            string strSql = "select count(*) from en_info where business_scope='食品生产' ";
            return GetScalar(strSql);
        }
        /// <summary>
        /// 关闭SqlConnection对象连接
        /// </summary>
        private void Close()
        {
            if (con != null)
            {
                con.Close();
            }
        }
        /// <summary>
        /// 释放SqlConnection对象连接
        /// </summary>
        public void Dispose()
        {
            if (con != null)
            {
                con.Dispose();
                con = null;
            }
        }
    }
}

/*
 * Reads en_info rows whose en_type_id is in a fixed set, one page at a time, plus their total
 * count, over one lazily created SqlConnection. Open creates the connection if needed and opens
 * it, and CreateCommand and GetScalar reuse it. GetCurrentPage fills a DataSet and then closes the
 * connection. Dispose releases it and sets the field to null, so the next Open builds a new one.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Web;

namespace Mis.DAL.MisDBSQLServer
{
    public class DBSQLServerzw
    {
        private SqlConnection con;//连接对象

        //建立连接
        public void Open()
        {
            if (con == null)//没有连接
            {
                con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
            }
            if (con.State == System.Data.ConnectionState.Closed)//连接已经关闭
            {
                con.Open();//打开连接
            }
        }
        public SqlCommand CreateCommand(string sqlstr)
        {
            Open();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sqlstr;
            cmd.Connection = con;
            return cmd;
        }
        public object GetScalar(string sqlstr)
        {
            SqlCommand cmd = CreateCommand(sqlstr);
            return cmd.ExecuteScalar();
        }
        /// <summary>
        /// con is used without calling Open, so Open or GetAllCount must have run first; with a
        /// null connection the adapter throws.
        /// </summary>
        public DataSet GetCurrentPage(int pageIndex, int pageSize)
        {
            // pageIndex counts from zero: pageIndex 2 with pageSize 10 skips 20 rows and returns
            // rows 20 to 29. Fill still reads the skipped rows and drops them.
            int beginIndex = pageIndex * pageSize;
            string strSql =@"select [en_id],[en_name],[en_addr],[en_principal],[en_phone],[license_number],[remarks] from [en_info] where (en_type_id in(200402,20040101,20040102,20040103,20040104))";
            SqlCommand cmd = new SqlCommand(strSql);
            DataSet ds = new DataSet();
            SqlDataAdapter objAdapter = new SqlDataAdapter(cmd);
            objAdapter.SelectCommand.Connection = con;
            objAdapter.Fill(ds, beginIndex, pageSize, "en_info");
            cmd.Dispose();
            Close();
            objAdapter.Dispose();
            return ds;

        }
        public object GetAllCount()
        {
            string strSql = "select count(*) from en_info where (en_type_id in(200402,20040101,20040102,20040103,20040104))";
            // The connection stays open after this call until GetCurrentPage or Dispose closes it.
            return GetScalar(strSql);
        }
        private void Close()
        {
            if (con != null)//连接仍然存在
            {
                con.Close();//关闭连接
            }
        }
        public void Dispose()
        {
            if (con != null)//连接仍然存在
            {
                con.Dispose();//释放连接
                con = null;
            }
        }

    }
}

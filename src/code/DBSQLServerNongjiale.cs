/*
 * Keeps one SqlConnection per instance. Open creates it on first use and reopens it when it is
 * closed, and CreateCommand and GetScalar reuse it and leave it open. GetCurrentPage closes it
 * after filling. GetCurrentPage and GetAllCount both read en_info rows whose en_type_id is
 * '200406', and GetAllCount gives the total for paging.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data;
/*
 * 连接餐饮系统
 */
namespace Mis.Web.code
{
    public class DBSQLServerNongjiale
    {
        //定义sql数据连接
        SqlConnection con;
        //打开连接方法
        public void Open()
        {
            if (con == null)
                con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
            if (con.State == ConnectionState.Closed)
                con.Open();
        }

        //创建命令对象
        public SqlCommand CreateCommand(string sqlstr)
        {
            Open();
            SqlCommand comm = new SqlCommand();
            comm.CommandType = CommandType.Text;
            comm.CommandText = sqlstr;
            comm.Connection = con;
            return comm;
        }
        //四个方法
        public object GetScalar(string sqlstr)
        {
            SqlCommand comm = CreateCommand(sqlstr);

            return comm.ExecuteScalar();
        }
        /// <summary>
        /// pageIndex starts at 0: with pageSize 10, pageIndex 2 gives start 20 and rows 21 to 30.
        /// Fill reads past the skipped rows, and a page beyond the end yields no rows.
        /// </summary>
        public DataSet GetCurrentPage(int pageIndex, int pageSize)

        {

            int start = pageIndex * pageSize;
            string sqlstr = "select * from en_info  where en_type_id='200406' ";
            SqlCommand comm = new SqlCommand(sqlstr);
            DataSet ds = new DataSet();
            SqlDataAdapter sda = new SqlDataAdapter(comm);
            Open();
            sda.SelectCommand.Connection = con;

            sda.Fill(ds, start, pageSize, "en_info");//重要，这里实现了分页功能
            comm.Dispose();
            this.Close();
            sda.Dispose();
            return ds;
        }

        public object GetAllCount()
        {
            string sqlstr = "select count(*) from en_info where en_type_id='200406' ";
            return GetScalar(sqlstr);
        }

        private void Close()
        {
            if (con != null)
            {
                con.Close();//将sql数据库连接关闭，如果使用连接池方式则将进再将连接加载到池中
            }
        }
        /// <summary>
        /// Setting con to null lets a later Open create a new connection.
        /// </summary>
        public void Dispose()
        {
            //看con是否为null，如果不为null则执行close方法再执行dispose方法
            if (con != null)
            {
                con.Dispose();
                con = null;
            }
        }
    }  
}

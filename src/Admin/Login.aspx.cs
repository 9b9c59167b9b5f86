/*
 * Handles the admin sign-in form. The button handler checks that both fields are filled, then
 * looks up a MIS_Users row that matches the trimmed login name and the password as typed. On a
 * match it stores a UserSession through SessionBox, stamps the row's LoginTime and redirects to
 * the admin frameset. Any failure leaves a message in lblMessage and stays on the page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mis.BLL;
using Mis.DBUtility;
namespace Mis.Web.Admin
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // The name is trimmed but the password is not, so a password made only of spaces
            // passes this check and is compared as typed.
            if (txtLoginName.Text.Trim() == "" || txtPassword.Text == "")
            {
                lblMessage.Text = "请输入用户名和密码！";
                return;
            }
            DataSet ds = SqlServerHelper.Query("select * from MIS_Users where LoginName=@name and Password=@pwd",
                new SqlParameter("@name", txtLoginName.Text.Trim()), new SqlParameter("@pwd", txtPassword.Text));
            if (ds.Tables[0].Rows.Count == 0)
            {
                lblMessage.Text = "用户名或密码错误！";
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            UserSession user = new UserSession();
            user.UserID = Convert.ToInt32(row["UserID"]);
            user.LoginName = row["LoginName"].ToString();
            user.IsLimit = Convert.ToBoolean(row["IsLimit"]);
            SessionBox.SetUserSession(user);
            SqlServerHelper.ExecuteSql("update MIS_Users set LoginTime=@time where UserID=@id",
                new SqlParameter("@time", new Mis.DAL.Users().getLoginTime()), new SqlParameter("@id", user.UserID));
            Response.Redirect("~/Admin/Frameset/Default.aspx");
        }
    }
}

/*
 * Ends the current session on page load, then writes a script that sends the parent window, not
 * just this frame, to Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.BLL;
namespace Mis.Web.Admin
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Abandon();
            Response.Write("<script language=javascript>window.parent.location.href='Login.aspx';</script>");
        }
    }
}

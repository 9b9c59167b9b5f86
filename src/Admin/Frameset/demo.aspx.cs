/*
 * Writes the result of getLoginTime three times to the response, each preceded by a line break, so
 * one request shows the three values one after another and nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Mis.Model;

using Mis.DAL;
using Mis.DBUtility;
using Mis.Lib;

namespace Mis.Web.Admin.Frameset
{
    public partial class Demo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write("<br/>");
            // Each call builds a fresh Users object rather than reusing one.
            Response.Write(new Mis.DAL.Users().getLoginTime());
            Response.Write("<br/>");
            Response.Write(new Mis.DAL.Users().getLoginTime());
            Response.Write("<br/>");
            Response.Write(new Mis.DAL.Users().getLoginTime());
        }
    }
}

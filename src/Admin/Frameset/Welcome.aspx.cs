/*
 * Code-behind for a page whose load handler does nothing, so the page renders its markup
 * unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mis.Web.Admin.Frameset
{
    public partial class Welcome : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

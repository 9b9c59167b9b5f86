namespace Mis.Web.Admin.Frameset
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label loginname;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnLogout;
        protected global::System.Web.UI.WebControls.TreeView MenuTreeView;
    }
}

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class motaiSelectNongzijingying
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.TextBox txtaddr;
        protected global::System.Web.UI.WebControls.TextBox txtprincipal;
        protected global::System.Web.UI.WebControls.TextBox txtphone;
        protected global::System.Web.UI.WebControls.TextBox txtbusiness_scope;
        protected global::System.Web.UI.WebControls.TextBox txtremarks;
        protected global::System.Web.UI.WebControls.DropDownList ddlxingji;
        protected global::System.Web.UI.WebControls.TextBox archive_date;
    }
}

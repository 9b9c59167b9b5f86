namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class shitanfcaiwuEideit1
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.TextBox txt_Name;

        protected global::System.Web.UI.WebControls.TextBox txt_Address;

        protected global::System.Web.UI.WebControls.TextBox txt_principal;

        protected global::System.Web.UI.WebControls.TextBox txt_phone;

        protected global::System.Web.UI.WebControls.TextBox txt_license_number;

        protected global::System.Web.UI.WebControls.TextBox txtremarks;

        protected global::System.Web.UI.WebControls.TextBox txt_archive_date;

        protected global::System.Web.UI.WebControls.DropDownList ddlstars;
    }
}

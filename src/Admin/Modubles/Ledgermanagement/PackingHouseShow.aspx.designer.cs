namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class PackingHouseShow
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_name;
        protected global::System.Web.UI.WebControls.TextBox txt_addr3;
        protected global::System.Web.UI.WebControls.TextBox txt_principal;
        protected global::System.Web.UI.WebControls.TextBox txt_phone;
        protected global::System.Web.UI.WebControls.DropDownList ddl_typeid;
        protected global::System.Web.UI.WebControls.TextBox txt_license;
        protected global::System.Web.UI.WebControls.DropDownList ddl_stars;
        protected global::System.Web.UI.WebControls.TextBox txt_archive;
        protected global::System.Web.UI.WebControls.Button btn_return;
    }
}

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class ModitesDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txt_en_name;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.TextBox txt_en_addr;
        protected global::System.Web.UI.WebControls.TextBox txt_en_principal;
        protected global::System.Web.UI.WebControls.TextBox txt_phone;
        protected global::System.Web.UI.WebControls.TextBox txt_business_scope;
        protected global::System.Web.UI.WebControls.TextBox txt_remarks;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
        protected global::System.Web.UI.WebControls.TextBox txt_archive_date;
        protected global::System.Web.UI.WebControls.Button btn_return;
    }
}

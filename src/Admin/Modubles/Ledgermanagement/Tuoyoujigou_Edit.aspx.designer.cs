namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class Tuoyoujigou_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txt_Name;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
        protected global::System.Web.UI.WebControls.TextBox txt_Address;
        protected global::System.Web.UI.WebControls.TextBox txt_principal;
        protected global::System.Web.UI.WebControls.TextBox txt_phone;
        protected global::System.Web.UI.WebControls.TextBox txt_child_num;
        protected global::System.Web.UI.WebControls.TextBox txt_Area;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
        protected global::System.Web.UI.WebControls.TextBox txtremarks;
        protected global::System.Web.UI.WebControls.TextBox txt_archive_date;
        protected global::System.Web.UI.WebControls.DropDownList ddlstars;
    }
}

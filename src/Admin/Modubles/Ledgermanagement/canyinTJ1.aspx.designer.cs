namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class canyinTJ1
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_top;
        protected global::System.Web.UI.WebControls.TextBox txt_name;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList6;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
        protected global::System.Web.UI.WebControls.TextBox txt_addr;
        protected global::System.Web.UI.WebControls.TextBox txtFZR;
        protected global::System.Web.UI.WebControls.TextBox txt_phone;
        protected global::System.Web.UI.WebControls.TextBox txt_bianhao;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
        protected global::System.Web.UI.WebControls.TextBox txt_Rq;
        protected global::System.Web.UI.WebControls.TextBox txt_beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}

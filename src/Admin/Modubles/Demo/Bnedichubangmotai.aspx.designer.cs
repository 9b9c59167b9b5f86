namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class Bnedichubangmotai
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txt_username;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txt_phone;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddl1;
        protected global::System.Web.UI.WebControls.DropDownList ddl2;
        protected global::System.Web.UI.WebControls.DropDownList ddl3;
        protected global::System.Web.UI.WebControls.TextBox txt_addr;
        protected global::System.Web.UI.WebControls.TextBox txt_enname;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList drpstars;
        protected global::System.Web.UI.WebControls.TextBox txt_trainnotes;
        protected global::System.Web.UI.WebControls.Button btn_reg;
        protected global::System.Web.UI.WebControls.Button btn_return;
    }
}

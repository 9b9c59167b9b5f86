namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class Nonjialetaizhangtj
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label Labelt;
        protected global::System.Web.UI.WebControls.TextBox txt_en_name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.TextBox txt_addr;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txt_principal;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox Tex_phone;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox txt_number;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox txt_remarks;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.Button btn_reg;
        protected global::System.Web.UI.WebControls.Button btn_return;
    }
}

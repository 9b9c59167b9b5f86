namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class ModifyPlanting
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
        protected global::System.Web.UI.WebControls.TextBox txtaddres;
        protected global::System.Web.UI.WebControls.TextBox txtprincipal;
        protected global::System.Web.UI.WebControls.TextBox txtphone;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
        protected global::System.Web.UI.WebControls.TextBox txtlicense;
        protected global::System.Web.UI.WebControls.TextBox txtremark;
        protected global::System.Web.UI.HtmlControls.HtmlInputText d12;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}

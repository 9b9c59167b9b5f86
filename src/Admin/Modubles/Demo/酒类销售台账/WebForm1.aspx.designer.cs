namespace Mis.Web.Admin.Modubles.Demo.酒类销售台账
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_choice;
        protected global::System.Web.UI.WebControls.TextBox txt_Tag;
        protected global::System.Web.UI.WebControls.Button btn_Select;
        protected global::System.Web.UI.WebControls.Button btn_Delete;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.UpdatePanel CustomPanel1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lbrowcount;
        protected global::System.Web.UI.WebControls.Label lbnow;
        protected global::System.Web.UI.WebControls.Label lbcount;
        protected global::System.Web.UI.WebControls.LinkButton lkbfirst;
        protected global::System.Web.UI.WebControls.LinkButton lkbback;
        protected global::System.Web.UI.WebControls.LinkButton lkbnext;
        protected global::System.Web.UI.WebControls.LinkButton lkbend;
        protected global::System.Web.UI.WebControls.TextBox txtgo;
        protected global::System.Web.UI.WebControls.LinkButton lkbgo;
    }
}

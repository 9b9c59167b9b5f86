namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class NonJiaLetaizhang
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.DropDownList ddlchaxuntiaojian;

        protected global::System.Web.UI.WebControls.TextBox txt_Tag;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Button Button2;

        protected global::System.Web.UI.WebControls.Button btn_shanchu;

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

        protected global::System.Web.UI.WebControls.Button Button3;
    }
}

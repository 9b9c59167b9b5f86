namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class PackingHouse
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_choice;
        protected global::System.Web.UI.WebControls.TextBox txt_Tag;
        protected global::System.Web.UI.WebControls.Button BtnSelect;
        protected global::System.Web.UI.WebControls.Button BtnAdd;
        protected global::System.Web.UI.WebControls.Button BtnDel;
        protected global::System.Web.UI.WebControls.Button BtnExcel;
        protected global::System.Web.UI.WebControls.GridView GridView_PackingHouse;
        protected global::System.Web.UI.WebControls.Panel GridViewMsg;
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

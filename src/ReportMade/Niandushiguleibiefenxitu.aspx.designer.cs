namespace Mis.Web.ReportMade
{
    public partial class Niandushiguleibiefenxitu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.DropDownList drpXZ;

        protected global::System.Web.UI.WebControls.DropDownList drpYear;

        protected global::System.Web.UI.WebControls.RadioButtonList rd1;

        protected global::System.Web.UI.WebControls.Button btnSelect;
    }
}

namespace Mis.Web.ReportMade
{
    public partial class DataComparison
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.RadioButtonList rd1;
    }
}

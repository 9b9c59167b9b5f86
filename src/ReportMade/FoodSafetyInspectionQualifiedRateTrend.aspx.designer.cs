namespace Mis.Web.ReportMade
{
    public partial class FoodSafetyInspectionQualifiedRateTrend
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList drp_diagram;

        protected global::System.Web.UI.WebControls.DropDownList drp_year;

        protected global::System.Web.UI.WebControls.RadioButtonList rd1;
    }
}

namespace Mis.Web.ReportMade
{
    public partial class Management_area_statistics
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.RadioButtonList rd1;
    }
}

namespace Mis.Web
{
    public partial class Error
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

namespace Mis.Web.Admin.Frameset
{
    public partial class Welcome
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

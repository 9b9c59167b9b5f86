namespace Mis.Web.Admin.Frameset
{
    public partial class Demo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

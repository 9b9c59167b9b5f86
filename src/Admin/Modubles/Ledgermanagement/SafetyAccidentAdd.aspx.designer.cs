namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class SafetyAccidentAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txt_accident_id;
        protected global::System.Web.UI.WebControls.TextBox txt_accident_name;
        protected global::System.Web.UI.WebControls.TextBox txt_occur_place;
        protected global::System.Web.UI.WebControls.TextBox txt_occur_time;
        protected global::System.Web.UI.WebControls.DropDownList ddl_en_id;
        protected global::System.Web.UI.WebControls.TextBox txt_accident_nature;
        protected global::System.Web.UI.WebControls.TextBox txt_accident_type;
        protected global::System.Web.UI.WebControls.TextBox txt_accident_reason;
        protected global::System.Web.UI.WebControls.TextBox txt_injurant;
        protected global::System.Web.UI.WebControls.TextBox txt_Contaminated_food;
        protected global::System.Web.UI.WebControls.TextBox txt_disease_num;
        protected global::System.Web.UI.WebControls.TextBox txt_deaths_num;
        protected global::System.Web.UI.WebControls.TextBox txt_accident_level;
        protected global::System.Web.UI.WebControls.TextBox txt_rep_person;
        protected global::System.Web.UI.WebControls.TextBox txt_rep_time;
        protected global::System.Web.UI.WebControls.TextBox txt_dispose_detail;
        protected global::System.Web.UI.WebControls.TextBox txt_rec_perseon;
        protected global::System.Web.UI.WebControls.TextBox txt_rec_time;
        protected global::System.Web.UI.WebControls.Button btnadd;
    }
}

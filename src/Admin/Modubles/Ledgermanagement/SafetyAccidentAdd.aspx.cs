/*
 * Adds one accident_info row from a dialog form. The first load lists the distinct en_id values
 * already in accident_info, and the add button passes every field, converted, to the
 * business-layer object tyjg.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;



namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class SafetyAccidentAdd : System.Web.UI.Page
    {
        Mis.BLL.accident_info tyjg = new Mis.BLL.accident_info();
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // These attributes are set on every load: the client-side check() runs first and can
            // cancel the postback by returning false, and the three date boxes open a yyyy-MM-dd
            // date picker.
            btnadd.Attributes.Add("onclick", "return check()");
            txt_occur_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            txt_rep_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            txt_rec_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                // The en_id choices come only from existing accident rows; with no DataValueField
                // set, each item's value equals its text.
                string ssql = "select distinct en_id from accident_info";
                SqlDataAdapter myda = new SqlDataAdapter(ssql, con);
                DataSet myds = new DataSet();
                myda.Fill(myds);
                ddl_en_id.DataSource = myds.Tables[0];
                ddl_en_id.DataTextField = "en_id";
                ddl_en_id.DataBind();   
            }
        }

        protected void btnadd_Click1(object sender, EventArgs e)
        {
            int rows = 0;
            // Every numeric and date box is converted directly, so an empty or malformed entry
            // throws before anything is written.
            rows = tyjg.addSpeciesBreedinginfo(Convert.ToInt32(txt_accident_id.Text), txt_accident_name.Text, Convert.ToInt32(ddl_en_id.SelectedItem.Text), txt_accident_nature.Text, Convert.ToInt32(txt_accident_type.Text), txt_accident_reason.Text, txt_occur_place.Text, Convert.ToDateTime(txt_occur_time.Text), txt_injurant.Text, txt_Contaminated_food.Text, Convert.ToInt32(txt_disease_num.Text), Convert.ToInt32(txt_deaths_num.Text), txt_accident_level.Text, txt_rep_person.Text, Convert.ToDateTime(txt_rep_time.Text), txt_dispose_detail.Text, txt_rec_perseon.Text, Convert.ToDateTime(txt_rec_time.Text));
            if (rows > 0)
            {
                // On success the script sets returnValue to 1 before closing the window; a zero
                // row count shows nothing.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！');;window.returnValue=1;window.close();</script>");
            }
        }
    }
}

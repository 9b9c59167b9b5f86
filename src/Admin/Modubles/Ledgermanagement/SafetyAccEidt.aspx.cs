/*
 * Loads one accident record, picked by the accident_id request value, into edit controls, and
 * writes the edited values back when the edit button is clicked. On the first request, Page_Load
 * fills the en_id dropdown from accident_info and then calls bind_data, which copies the record's
 * columns into the text boxes. On a postback, btnEdit_Click turns the text boxes back into ints
 * and dates for the update call. A positive result sends script that alerts, sets
 * window.returnValue to 1 and closes the window.
 */
using Mis.BLL;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class SafetyAccEidt : System.Web.UI.Page
    {
        accident_info tyjg = new accident_info();
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request; the button posts back only when the client-side check()
            // returns true.
            this.btnEdit.Attributes.Add("onclick", "return check()");
            if (!IsPostBack)
            {
                this.txt_occur_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                this.txt_rep_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                this.txt_rec_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");

                this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                // Only DataTextField is bound, so each item's Value falls back to its text, and
                // bind_data's SelectedValue assignment matches against the en_id text.
                string strsql = "select distinct en_id from accident_info";
                SqlDataAdapter da = new SqlDataAdapter(strsql, con);
                DataSet db = new DataSet();
                da.Fill(db);
                ddl_en_id.DataSource = db.Tables[0];
                ddl_en_id.DataTextField = "en_id";
                ddl_en_id.DataBind();

                // This must come after DataBind, because bind_data selects the record's en_id
                // among the bound items.
                bind_data();
            }
        }


        public void bind_data()
        {
            this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Each lookup takes the first row of the previous result (column 2, then column 0), so
            // an empty result at any step throws.
            DataSet ds3 = tyjg.getRegionbytype(1);
            ds3 = tyjg.getRegionbytype(Convert.ToInt32(ds3.Tables[0].Rows[0][2]));
            DataSet ds4 = tyjg.getRegionbytype(Convert.ToInt32(ds3.Tables[0].Rows[0][0]));
            for (int ii = 0; ii < ds4.Tables[0].Rows.Count; ii++)
            {
                ListItem item = new ListItem();
                item.Value = ds4.Tables[0].Rows[ii][0].ToString();
                item.Text = ds4.Tables[0].Rows[ii][1].ToString();
            }

            // Columns are read by position from row 0, so a change in the query's column order
            // shifts every field, and a missing record throws.
            DataSet ds = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["accident_id"]));
            txt_accident_name.Text = ds.Tables[0].Rows[0][1].ToString();
            txt_occur_place.Text = ds.Tables[0].Rows[0][6].ToString();
            // Parsing and then reformatting as yyyy-MM-dd matches the dateFmt given to the date
            // pickers.
            occur_time = Convert.ToDateTime(ds.Tables[0].Rows[0][7].ToString());
            txt_occur_time.Text = occur_time.ToString("yyyy-MM-dd");
            // DropDownList throws if this en_id is not among the bound items.
            ddl_en_id.SelectedValue = ds.Tables[0].Rows[0][2].ToString();
            txt_accident_nature.Text = ds.Tables[0].Rows[0][3].ToString();
            txt_accident_type.Text = ds.Tables[0].Rows[0][4].ToString();
            txt_accident_reason.Text = ds.Tables[0].Rows[0][5].ToString();
            txt_injurant.Text = ds.Tables[0].Rows[0][8].ToString();
            txt_Contaminated_food.Text = ds.Tables[0].Rows[0][9].ToString();

            txt_disease_num.Text = ds.Tables[0].Rows[0][10].ToString();

            txt_deaths_num.Text = ds.Tables[0].Rows[0][11].ToString();
            txt_accident_level.Text = ds.Tables[0].Rows[0][12].ToString();
            txt_rep_person.Text = ds.Tables[0].Rows[0][13].ToString();
            rep_time = Convert.ToDateTime(ds.Tables[0].Rows[0][14].ToString());
            txt_rep_time.Text = rep_time.ToString("yyyy-MM-dd");
            txt_dispose_detail.Text = ds.Tables[0].Rows[0][15].ToString();
            txt_rec_perseon.Text = ds.Tables[0].Rows[0][16].ToString();
            rec_time = Convert.ToDateTime(ds.Tables[0].Rows[0][17].ToString());
            txt_rec_time.Text = rec_time.ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Scratch values for bind_data only; a new page instance on each request starts them at
        /// default.
        /// </summary>
        DateTime occur_time;
        DateTime rep_time;
        DateTime rec_time;
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Any empty or non-numeric number field, or an unparsable date, throws FormatException
            // before the update runs; en_id is parsed from the selected item's text, so "12"
            // becomes 12.
            i = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["accident_id"]), txt_accident_name.Text, Convert.ToInt32(ddl_en_id.SelectedItem.Text), txt_accident_nature.Text, Convert.ToInt32(txt_accident_type.Text), txt_accident_reason.Text, txt_occur_place.Text,
                                        Convert.ToDateTime(txt_occur_time.Text), txt_injurant.Text, txt_Contaminated_food.Text, Convert.ToInt32(txt_disease_num.Text), Convert.ToInt32(txt_deaths_num.Text), txt_accident_level.Text, txt_rep_person.Text, Convert.ToDateTime(txt_rep_time.Text),
                                        txt_dispose_detail.Text, txt_rec_perseon.Text, Convert.ToDateTime(txt_rec_time.Text));
            // A result of zero or less shows nothing and leaves the window open.
            if (i > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('修改成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }
    }
}

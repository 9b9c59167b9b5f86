/*
 * Shows one accident record, chosen by the request value "accident_id", in text boxes. On the
 * first request it attaches WdatePicker to the three date boxes, turns off client caching and
 * calls bind_data. bind_data reads the record's columns by position and shows its three dates as
 * yyyy-MM-dd.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.BLL;
using Mis.DAL;
using System.Data.SqlClient;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class SafetyAccidentEidt1 : System.Web.UI.Page
    {
        private Mis.BLL.accident_info tyjg = new Mis.BLL.accident_info();

        /// <summary>
        /// These hold the parsed dates only for the current request, because each request creates a
        /// new page instance.
        /// </summary>
        private DateTime occur_time;
        private DateTime rep_time;
        private DateTime rec_time;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txt_occur_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                txt_rep_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                txt_rec_time.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                Context.Response.Cache.SetCacheability(HttpCacheability.NoCache); //禁止客户端缓存 
                bind_data();
            }


        }

        /// <summary>
        /// The region lookups are chained: column 2 of the first row of one result becomes the type
        /// for the next query, and ds1 is queried with column 0 of the first row.
        /// </summary>
        public void bind_data()
        {
            Context.Response.Cache.SetCacheability(HttpCacheability.NoCache); //禁止客户端缓存 
            //取得湖北省信息
            DataSet ds0 = tyjg.getRegionbytype(1);
            //取得湖北省下属地市州
            ds0 = tyjg.getRegionbytype(Convert.ToInt32(ds0.Tables[0].Rows[0][2]));
            //取得武汉市下面的所有区下面的
            DataSet ds1 = tyjg.getRegionbytype(Convert.ToInt32(ds0.Tables[0].Rows[0][0]));
            //绑定地市州下拉列表
            int i = 0;
            for (; i < ds1.Tables[0].Rows.Count; i++)
            {

                ListItem li = new ListItem();
                li.Value = ds1.Tables[0].Rows[i][0].ToString();
                li.Text = ds1.Tables[0].Rows[i][1].ToString();

            }
            // Request[] searches the query string, the form, cookies and server variables. A
            // missing "accident_id" converts to 0.
            DataSet dr = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["accident_id"]));
            // When no record matches, the text boxes stay empty.
            if (dr.Tables[0].Rows.Count == 0) return;
            txt_accident_name.Text = dr.Tables[0].Rows[0][1].ToString();
            txt_occur_place.Text = dr.Tables[0].Rows[0][6].ToString();
            // Each date goes through ToString and Convert.ToDateTime with the current culture. A
            // DBNull value becomes an empty string, which throws a FormatException.
            occur_time = Convert.ToDateTime(dr.Tables[0].Rows[0][7].ToString());
            txt_occur_time.Text = occur_time.ToString("yyyy-MM-dd");
            txt_en_id.Text = dr.Tables[0].Rows[0][2].ToString();
            txt_accident_nature.Text = dr.Tables[0].Rows[0][3].ToString();
            txt_accident_type.Text = dr.Tables[0].Rows[0][4].ToString();
            txt_accident_reason.Text = dr.Tables[0].Rows[0][5].ToString();
            txt_injurant.Text = dr.Tables[0].Rows[0][8].ToString();
            txt_Contaminated_food.Text = dr.Tables[0].Rows[0][9].ToString();
            txt_disease_num.Text = dr.Tables[0].Rows[0][10].ToString();
            txt_deaths_num.Text = dr.Tables[0].Rows[0][11].ToString();
            txt_accident_level.Text = dr.Tables[0].Rows[0][12].ToString();
            txt_rep_person.Text = dr.Tables[0].Rows[0][13].ToString();
            rep_time = Convert.ToDateTime(dr.Tables[0].Rows[0][14].ToString());
            txt_rep_time.Text = rep_time.ToString("yyyy-MM-dd");
            txt_dispose_detail.Text = dr.Tables[0].Rows[0][15].ToString();
            txt_rec_perseon.Text = dr.Tables[0].Rows[0][16].ToString();

            rec_time = Convert.ToDateTime(dr.Tables[0].Rows[0][17].ToString());
            txt_rec_time.Text = rec_time.ToString("yyyy-MM-dd");

        }



    }
}

/*
 * Fills an edit form for one record, picked by the "en_id" request value, on the first request
 * only. Region lookups all go through the shared tyjg object: a top-level list fills
 * DropDownList2, then the record's region_id is walked up the hierarchy to fill DropDownList4 and
 * DropDownList3 with the entries at each level and select the current ones. Record fields are
 * copied into text boxes and radio lists by column position, so the DataSet's column order must
 * stay as read here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mis.BLL;
using System.Data;
using Mis.Model;


namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    /// <summary>
    /// Tuoyoujigou_Edit的摘要说明
    /// </summary>

    public partial class Tuoyoujigou_Edit : System.Web.UI.Page
    {

        Mis.BLL.Tuoyoujigou tyjg = new Mis.BLL.Tuoyoujigou();
        /// <summary>
        /// Set from column 21 of the record in bind_data and shown in txt_archive_date.
        /// </summary>
        private DateTime archive_date;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first request lets postbacks keep the user's edits from view
            // state instead of overwriting them.
            if (!IsPostBack)
            {
                
                // Opens the client-side WdatePicker when the box gets focus, with the date in
                // yyyy-MM-dd form.
                txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                bind_data();
                Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            }

        }

        /// <summary>
        /// 绑定页面
        /// </summary>
        public void bind_data()
        {

            Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // Two chained lookups: column 2 of the first type-1 row names the next type, and
            // column 0 of that result's first row names the type listed in DropDownList2; an empty
            // table at any step throws.
            DataSet ds_type = tyjg.getRegionbytype(1);
            ds_type = tyjg.getRegionbytype(Convert.ToInt32(ds_type.Tables[0].Rows[0][2]));

            DataSet ds = tyjg.getRegionbytype(Convert.ToInt32(ds_type.Tables[0].Rows[0][0]));

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                ListItem listItem = new ListItem();
                listItem.Value = ds.Tables[0].Rows[i][0].ToString();
                listItem.Text = ds.Tables[0].Rows[i][1].ToString();
                DropDownList2.Items.Add(listItem);

            }
            // A missing en_id converts to 0, and the Rows[0] reads below then need a matching row.
            DataSet ds1 = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["en_id"]), 200404);
            txt_Name.Text = ds1.Tables[0].Rows[0][1].ToString();
            txt_Address.Text = ds1.Tables[0].Rows[0][4].ToString();
            txt_principal.Text = ds1.Tables[0].Rows[0][5].ToString();
            txt_phone.Text = ds1.Tables[0].Rows[0][6].ToString();
            txt_child_num.Text = ds1.Tables[0].Rows[0][13].ToString();
            txt_Area.Text = ds1.Tables[0].Rows[0][14].ToString();
            RadioButtonList1.Text = ds1.Tables[0].Rows[0][15].ToString();
            RadioButtonList2.Text = ds1.Tables[0].Rows[0][16].ToString();
            RadioButtonList3.Text = ds1.Tables[0].Rows[0][17].ToString();
            txtremarks.Text = ds1.Tables[0].Rows[0][18].ToString();
            archive_date = Convert.ToDateTime(ds1.Tables[0].Rows[0][21].ToString());
            // Convert.ToString shows the full date and time in the current culture, not the
            // picker's yyyy-MM-dd form.
            txt_archive_date.Text = Convert.ToString(archive_date);
            ddlstars.Text = ds1.Tables[0].Rows[0][22].ToString();
            // ds is reused here for the record's own region row; its column 2 is taken as the
            // parent code.
            ds = tyjg.getRegionbycode(Convert.ToInt32(ds1.Tables[0].Rows[0]["region_id"]));


            // Lists the regions under that parent; DropDownList4 is shown only if there is at
            // least one.
            DataSet region3 = tyjg.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][2]));
            if (region3.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Visible = true;
                for (int i = 0; i < region3.Tables[0].Rows.Count; i++)
                {
                    ListItem listItem = new ListItem();
                    listItem.Value = region3.Tables[0].Rows[i][0].ToString();
                    listItem.Text = region3.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(listItem);
                }
            }

            // The selected code must be among the items added above.
            DropDownList4.SelectedValue = ds.Tables[0].Rows[0]["data_code"].ToString();//市
            // Moves one level up: the parent's column 2 gives the code whose child regions fill
            // DropDownList3.
            DataSet region2 = tyjg.getRegionbycode(Convert.ToInt32(ds.Tables[0].Rows[0][2]));
            region2 = tyjg.getRegionbytype(Convert.ToInt32(region2.Tables[0].Rows[0][2]));

            if (region2.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                for (int i = 0; i < region2.Tables[0].Rows.Count; i++)
                {
                    ListItem listItem = new ListItem();
                    listItem.Value = region2.Tables[0].Rows[i][0].ToString();
                    listItem.Text = region2.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(listItem);
                }
            }

            DropDownList3.SelectedValue = ds.Tables[0].Rows[0][2].ToString();//省
            // The data_type of the first DropDownList3 entry gives the region selected in
            // DropDownList2.
            DataSet region1 = tyjg.getRegionbycode(Convert.ToInt32(region2.Tables[0].Rows[0]["data_type"]));

            if (region1.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = region1.Tables[0].Rows[0]["data_code"].ToString();//省
            }
            if (region1.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = region1.Tables[0].Rows[0]["data_code"].ToString();//国家
            }
        }
    }
}

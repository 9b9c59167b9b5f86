/*
 * Loads one record, chosen by the en_id query value, into an edit form with three linked region
 * drop-downs, and saves the edits. On first load, bind_data fills the text boxes from the record
 * and rebuilds the drop-downs so that they show the record's stored region and the levels above
 * it. The two SelectedIndexChanged handlers refill the lower lists when a higher one changes, and
 * they show or hide those lists. btnEdit_Click relies on that visibility to pick which list
 * supplies the region id to save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.Model;
using Mis.BLL;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class shitangxiugai : System.Web.UI.Page
    {
        /// <summary>
        /// Business object that serves every region lookup, the record read and the update on this
        /// page.
        /// </summary>
        Mis.BLL.shitangcaiwu tyjg = new Mis.BLL.shitangcaiwu();
        DateTime archive_date;
        protected void Page_Load(object sender, EventArgs e)
        {
           
            if (!IsPostBack)
            {
                // Attaches the client-side WdatePicker call to the date box's focus event so the
                // user picks dates as yyyy-MM-dd.
                txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})"); 

                bind_data();
                this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            }
        }

        /// <summary>
        /// Each lookup reads only the first row of its result, so an empty result table throws here
        /// rather than leaving a list empty.
        /// </summary>
        public void bind_data()
        {
            this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            //绑定地区控件
            DataSet ds = tyjg.getRegionbytype(1);//绑定省市
            // Takes column 2 of the first row returned for type 1 and lists the regions under it;
            // DropDownList2 then gets the children of that list's first row.
            ds = tyjg.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][2]));//绑定地市
            DataSet ds1 = tyjg.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][0]));//绑定区县
            for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = ds1.Tables[0].Rows[i][0].ToString();
                item.Text = ds1.Tables[0].Rows[i][1].ToString();
                DropDownList2.Items.Add(item);
            }

            // Row columns are read by position (1 name, 4 address, 5 principal, 6 phone, 8
            // licence, 18 remarks, 21 archive date, 22 stars), so the column order of this query
            // must not change.
            DataSet ds_swine = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["en_id"]), 200403);
            txt_Name.Text = ds_swine.Tables[0].Rows[0][1].ToString();
            txt_Address.Text = ds_swine.Tables[0].Rows[0][4].ToString();
            txt_principal.Text = ds_swine.Tables[0].Rows[0][5].ToString();
            txt_phone.Text = ds_swine.Tables[0].Rows[0][6].ToString();
            txt_license_number.Text = ds_swine.Tables[0].Rows[0][8].ToString();
            txtremarks.Text = ds_swine.Tables[0].Rows[0][18].ToString();
            archive_date = Convert.ToDateTime(ds_swine.Tables[0].Rows[0][21].ToString());
            // Convert.ToString on a DateTime uses the current culture's date-and-time format, not
            // the picker's yyyy-MM-dd.
            txt_archive_date.Text = Convert.ToString(archive_date);
            // Setting Text on a DropDownList selects the item whose value matches.
            ddlstars.Text = ds_swine.Tables[0].Rows[0][22].ToString();
           
             // ds2 is the record's own region row; its column 2 is the parent code that its
             // siblings are listed under.
             DataSet ds2 = tyjg.getRegionbycode(Convert.ToInt32(ds_swine.Tables[0].Rows[0]["region_id"]));
            // Siblings of the stored region fill DropDownList4 so that the stored region can be
            // selected in it.
            DataSet ds3 = tyjg.getRegionbytype(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));
            
            if (ds3.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Visible = true;
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                    item.Value = ds3.Tables[0].Rows[i][0].ToString();
                    item.Text = ds3.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(item);
                }

            }
            DropDownList4.SelectedValue = ds2.Tables[0].Rows[0]["data_code"].ToString();

            // Goes up one more level: fetches the parent's row, then lists the parent's siblings
            // under the grandparent code for DropDownList3.
            DataSet ds4 = tyjg.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));
            ds4 = tyjg.getRegionbytype(Convert.ToInt32(ds4.Tables[0].Rows[0][2]));
            if (ds4.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                for (int i = 0; i < ds4.Tables[0].Rows.Count; i++)
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                    item.Value = ds4.Tables[0].Rows[i][0].ToString();
                    item.Text = ds4.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(item);
                }
            }
            DropDownList3.SelectedValue = ds2.Tables[0].Rows[0][2].ToString();

            DataSet ds5;
            // The data_type of the first sibling in ds4 is the grandparent code, and its row
            // supplies the value selected in DropDownList2.
            ds5 = tyjg.getRegionbycode(Convert.ToInt32(ds4.Tables[0].Rows[0]["data_type"]));
            if (ds5.Tables[0].Rows.Count > 0)
            {
                DropDownList3.SelectedValue = ds2.Tables[0].Rows[0][2].ToString();
            }
            if (ds5.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = ds5.Tables[0].Rows[0]["data_code"].ToString();
            }
           
        }


        //省级
        protected void DropDownList2_SelectedIndexChanged1(object sender, EventArgs e)
        {
            // Picking a new higher-level region rebuilds DropDownList3 from its children, then
            // DropDownList4 from the children of DropDownList3's first item, which is selected by
            // default after the refill.
            int data_type = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet ds = tyjg.getRegionbytype(data_type);
            DropDownList3.Items.Clear();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                    item.Value = ds.Tables[0].Rows[i][0].ToString();
                    item.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(item);
                }
                DataSet ds2 = tyjg.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                    {
                        System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                        item.Value = ds2.Tables[0].Rows[i][0].ToString();
                        item.Text = ds2.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(item);
                    }
                }
                else
                {
                    // A hidden list is skipped by btnEdit_Click, so the region id then comes from
                    // the next list up.
                    DropDownList4.Visible = false;
                }
            }
            else
            {
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
            }
        }
        //市级
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the chosen region has no children, DropDownList4 keeps its old items but is
            // hidden, so btnEdit_Click does not read them.
            int data_type = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet ds = tyjg.getRegionbytype(data_type);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                    item.Value = ds.Tables[0].Rows[i][0].ToString();
                    item.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(item);
                }
            }
            else
            {
                DropDownList4.Visible = false;
            }
        }
        protected void DropDownList4_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The region id saved is the value of the lowest visible list: DropDownList4, then
        /// DropDownList3, then DropDownList2. Visible survives postbacks through view state.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
             int result = 0;
            if (DropDownList4.Visible == true)
            {
                // Convert.ToInt32 turns a missing en_id into 0; Convert.ToDateTime parses the date
                // box with the server's current culture and throws on text it cannot parse.
                result = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txt_Name.Text, Convert.ToInt32(DropDownList4.SelectedValue), txt_Address.Text, txt_principal.Text, txt_phone.Text, txt_license_number.Text, txtremarks.Text, Convert.ToInt32(ddlstars.SelectedItem.Value), Convert.ToDateTime(txt_archive_date.Text));
            }
            else
            {
                if (DropDownList3.Visible == true)
                {
                    result = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txt_Name.Text, Convert.ToInt32(DropDownList3.SelectedValue), txt_Address.Text, txt_principal.Text, txt_phone.Text, txt_license_number.Text, txtremarks.Text, Convert.ToInt32(ddlstars.SelectedItem.Value), Convert.ToDateTime(txt_archive_date.Text));
                }
                else
                {
                    result = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txt_Name.Text, Convert.ToInt32(DropDownList2.SelectedValue), txt_Address.Text, txt_principal.Text, txt_phone.Text, txt_license_number.Text, txtremarks.Text, Convert.ToInt32(ddlstars.SelectedItem.Value), Convert.ToDateTime(txt_archive_date.Text));
                }
            }
            // Only a positive result gives feedback: the script shows an alert, sets
            // window.returnValue to 1 for the window that opened this one, and closes it. A zero
            // result shows nothing.
            if (result > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('修改成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }
}            
}

/*
 * Fills a form for the business record chosen by the query values "en_id" and "type", on the first
 * request only. DropDownList5 and DropDownList1 select from lists or values taken from the record.
 * DropDownList2, 3 and 4 form a three-level region cascade. The record's region_id is followed
 * upward by parent lookups so that each level is filled with the siblings of the record's ancestor
 * at that level and then preselected. The two SelectedIndexChanged handlers refill the lower
 * levels when the user changes a higher one.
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
    public partial class SelectShiPinJingYing : System.Web.UI.Page
    {
        private Mis.BLL.ShiPinJingYing spjy = new Mis.BLL.ShiPinJingYing();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks return at once, so the user's selections are not overwritten and the list
            // items are not added twice.
            if (IsPostBack) return;
            Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);//禁止客户端缓存 
            //取得湖北省信息
            DataSet ds0 = spjy.getRegionbytype(2003);
            //取得湖北省下面的地市州
            ds0 = spjy.getRegionbytype(Convert.ToInt32(ds0.Tables[0].Rows[0][2]));

            //取得武汉市下面的所有区下面的
            int type = 200301; 
            // DropDownList5 is filled from this fixed type, whatever ds0 returned.
            DataSet ds1 = spjy.getRegionbytype(type);
            //绑定地市州下拉列表
            int i = 0;
            for (; i < ds1.Tables[0].Rows.Count; i++)
            {

                ListItem li = new ListItem();
                li.Value = ds1.Tables[0].Rows[i][0].ToString();
                li.Text = ds1.Tables[0].Rows[i][1].ToString();
                this.DropDownList5.Items.Add(li);
            }
            //取地市州所有下面管理部门code
            DataSet ds2 = spjy.getRegionbytype(1);
            //取得农业厅下面的种子处部门
            ds2 = spjy.getRegionbytype(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));
            DataSet ds3 = spjy.getRegionbytype(1001);
            i = 0;
            for (; i < ds3.Tables[0].Rows.Count; i++)
            {

                ListItem li = new ListItem();
                li.Value = ds3.Tables[0].Rows[i][0].ToString();
                li.Text = ds3.Tables[0].Rows[i][1].ToString();
                this.DropDownList2.Items.Add(li);
            }
            // The record is read from Rows[0], so a query that finds no row throws before any
            // field is filled.
            DataSet dr = spjy.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(Request.QueryString["type"]));
            DropDownList5.SelectedValue = dr.Tables[0].Rows[0]["en_type_id"].ToString();
            TextBox2.Text = dr.Tables[0].Rows[0]["en_name"].ToString();
            TextBox3.Text = dr.Tables[0].Rows[0]["en_addr"].ToString();
            TextBox4.Text = dr.Tables[0].Rows[0]["en_principal"].ToString();
            TextBox5.Text = dr.Tables[0].Rows[0]["en_phone"].ToString();
            TextBox8.Text = dr.Tables[0].Rows[0]["business_scope"].ToString();
            TextBox7.Text = dr.Tables[0].Rows[0]["license_number"].ToString();
            DropDownList1.SelectedValue = dr.Tables[0].Rows[0]["stars"].ToString();
            TextBox1.Text = dr.Tables[0].Rows[0]["archive_date"].ToString();
            // ds4 is the record's own region row. Its column 2 is used as the type for listing its
            // siblings into DropDownList4, and data_code then selects the record's entry.
            DataSet ds4 = spjy.getRegionbycode(Convert.ToInt32(dr.Tables[0].Rows[0]["region_id"]));
            DataSet ds6 = spjy.getRegionbytype(Convert.ToInt32(ds4.Tables[0].Rows[0][2]));
            if (ds6.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Visible = true;
                for (i = 0; i < ds6.Tables[0].Rows.Count; i++)
                {

                    ListItem li = new ListItem();
                    li.Value = ds6.Tables[0].Rows[i][0].ToString();
                    li.Text = ds6.Tables[0].Rows[i][1].ToString();
                    this.DropDownList4.Items.Add(li);
                }
            }
            else
            {
                DropDownList4.Visible = true;
            }
            DropDownList4.SelectedValue = ds4.Tables[0].Rows[0]["data_code"].ToString();
            // ds7 is the parent region row, and ds8 lists the children of the parent's own parent
            // into DropDownList3, one level up.
            DataSet ds7 = spjy.getRegionbycode(Convert.ToInt32(ds4.Tables[0].Rows[0][2]));
            DataSet ds8 = spjy.getRegionbytype(Convert.ToInt32(ds7.Tables[0].Rows[0][2]));
            if (ds8.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                for (i = 0; i < ds8.Tables[0].Rows.Count; i++)
                {

                    ListItem li = new ListItem();
                    li.Value = ds8.Tables[0].Rows[i][0].ToString();
                    li.Text = ds8.Tables[0].Rows[i][1].ToString();
                    this.DropDownList3.Items.Add(li);
                }

            }
            DropDownList4.SelectedValue = ds4.Tables[0].Rows[0]["data_code"].ToString();
            // ds9 is looked up by the data_type of the first row in ds8. When it is found,
            // DropDownList3 selects the parent, and DropDownList2 is cleared, filled with the
            // regions listed under ds9's column 2 and set to ds9's code.
            DataSet ds9 = spjy.getRegionbycode(Convert.ToInt32(ds8.Tables[0].Rows[0]["data_type"]));
            if (ds9.Tables[0].Rows.Count > 0)
            {
                DropDownList3.SelectedValue = ds7.Tables[0].Rows[0]["data_code"].ToString();
            }
            if (ds9.Tables[0].Rows.Count > 0)
            {
                DropDownList2.Items.Clear();
                ds3 = spjy.getRegionbytype(Convert.ToInt32(ds9.Tables[0].Rows[0][2]));
                for (i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {

                    ListItem li = new ListItem();
                    li.Value = ds3.Tables[0].Rows[i][0].ToString();
                    li.Text = ds3.Tables[0].Rows[i][1].ToString();
                    this.DropDownList2.Items.Add(li);
                }
                DropDownList2.SelectedValue = ds9.Tables[0].Rows[0]["data_code"].ToString();
            }


        }


        /// <summary>
        /// Fills DropDownList3 with the children of the chosen item, then fills DropDownList4 from
        /// the first item of DropDownList3. Each lower list is cleared and hidden when it has no
        /// children.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet ds1 = spjy.getRegionbytype(type);
            DropDownList3.Items.Clear();
            if (ds1.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {

                    ListItem li = new ListItem();
                    li.Value = ds1.Tables[0].Rows[i][0].ToString();
                    li.Text = ds1.Tables[0].Rows[i][1].ToString();
                    this.DropDownList3.Items.Add(li);
                }
                // Right after the list is refilled, SelectedValue is the first item's value, so
                // DropDownList4 shows that item's children.
                DataSet ds2 = spjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Value = ds2.Tables[0].Rows[i][0].ToString();
                        li.Text = ds2.Tables[0].Rows[i][1].ToString();
                        this.DropDownList4.Items.Add(li);
                    }
                }
                else
                {
                    DropDownList4.Items.Clear();
                    DropDownList4.Visible = false;
                }
            }
            else
            {
                DropDownList3.Items.Clear();
                DropDownList3.Visible = false;
                DropDownList4.Items.Clear();
                DropDownList4.Visible = false;
            }
        }

        /// <summary>
        /// Changes only the bottom level. DropDownList2 and DropDownList3 keep their current items.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet ds1 = spjy.getRegionbytype(type);
            if (ds1.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds1.Tables[0].Rows[i][0].ToString();
                    li.Text = ds1.Tables[0].Rows[i][1].ToString();
                    this.DropDownList4.Items.Add(li);
                }
            }
            else
            {
                DropDownList4.Visible = false;
            }
        }
    }
}

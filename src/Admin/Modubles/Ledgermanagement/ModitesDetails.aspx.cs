/*
 * Shows one record in read-only form. The record is found by the en_id query value and the fixed
 * type 200302. On first load it fills the text boxes from the record, then rebuilds the three
 * region dropdowns from its region_id, walking up the hierarchy one level at a time. Each region
 * row is read as column 0 for the code, column 1 for the name and column 2 for the code of the
 * level above. The two dropdown handlers let the user refill lower levels after a first or second
 * level is picked.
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
namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class ModitesDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access object shared by Page_Load and both dropdown handlers; a new one is made for
        /// each request.
        /// </summary>
        jiuleixiaoshou jlxs = new jiuleixiaoshou();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Added on every request, postbacks included, so the date picker stays attached to the
            // box.
            txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!this.IsPostBack)
            {
                Context.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                // Convert.ToInt32 of a missing en_id gives 0, so the lookup runs with en_id 0
                // rather than failing.
                DataSet p = jlxs.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), 200302);
                // With no matching record, the page returns with the text boxes empty and no
                // region lists filled.
                if (p.Tables[0].Rows.Count == 0) return;
                txt_en_name.Text = p.Tables[0].Rows[0]["en_name"].ToString();
                txt_en_addr.Text = p.Tables[0].Rows[0]["en_addr"].ToString();
                DropDownList4.Text = p.Tables[0].Rows[0]["stars"].ToString();
                txt_en_principal.Text = p.Tables[0].Rows[0]["en_principal"].ToString();
                txt_phone.Text = p.Tables[0].Rows[0]["en_phone"].ToString();
                txt_business_scope.Text = p.Tables[0].Rows[0]["business_scope"].ToString();
                txt_remarks.Text = p.Tables[0].Rows[0]["remarks"].ToString();
                // The stored date is reformatted to yyyy-MM-dd, the same format the date picker
                // writes.
                txt_archive_date.Text = Convert.ToDateTime(p.Tables[0].Rows[0]["archive_date"]).ToString("yyyy-MM-dd");
                // rid1 is the record's own, lowest region row; its column 2 is the code of the
                // level above.
                DataSet rid1 = jlxs.getRegionbycode(Convert.ToInt32(p.Tables[0].Rows[0]["region_id"]));
                // qu holds the children of that parent, which are the record's region and its
                // siblings; they fill DropDownList3.
                DataSet qu = jlxs.getRegionbytype(Convert.ToInt32(rid1.Tables[0].Rows[0][2]));
                if (qu.Tables[0].Rows.Count > 0)
                {
                    DropDownList3.Visible = true;
                    for (int i = 0; i < qu.Tables[0].Rows.Count; i++)
                    {
                        ListItem item = new ListItem();
                        item.Value = qu.Tables[0].Rows[i][0].ToString();
                        item.Text = qu.Tables[0].Rows[i][1].ToString();
                        DropDownList3.Items.Add(item);
                    }
                }
                // Selects the record's own region among its siblings.
                DropDownList3.SelectedValue = rid1.Tables[0].Rows[0]["data_code"].ToString();
                // Goes up one level to the parent row, then lists the parent's siblings (the
                // children of the grandparent) for DropDownList2.
                DataSet bid1 = jlxs.getRegionbycode(Convert.ToInt32(rid1.Tables[0].Rows[0][2]));
                bid1 = jlxs.getRegionbytype(Convert.ToInt32(bid1.Tables[0].Rows[0][2]));
                if (bid1.Tables[0].Rows.Count > 0)
                {
                    DropDownList2.Visible = true;
                    for (int i = 0; i < bid1.Tables[0].Rows.Count; i++)
                    {
                        ListItem item = new ListItem();
                        item.Value = bid1.Tables[0].Rows[i][0].ToString();
                        item.Text = bid1.Tables[0].Rows[i][1].ToString();
                        DropDownList2.Items.Add(item);
                    }
                }
                // Selects the parent code in DropDownList2.
                DropDownList2.SelectedValue = rid1.Tables[0].Rows[0][2].ToString();
                // bid1's first row carries data_type, which is the grandparent code; prid1 is the
                // row for that code.
                DataSet prid1 = jlxs.getRegionbycode(Convert.ToInt32(bid1.Tables[0].Rows[0]["data_type"]));
                if (prid1.Tables[0].Rows.Count > 0)
                {
                    DropDownList2.SelectedValue = prid1.Tables[0].Rows[0]["data_code"].ToString();
                }
                // DropDownList1 is filled from the rows of prid1.
                if (prid1.Tables[0].Rows.Count > 0)
                {
                    DropDownList1.Visible = true;
                    for (int j = 0; j < prid1.Tables[0].Rows.Count; j++)
                    {
                        ListItem item3 = new ListItem();
                        item3.Value = prid1.Tables[0].Rows[j][0].ToString();
                        item3.Text = prid1.Tables[0].Rows[j][1].ToString();
                        DropDownList1.Items.Add(item3);
                    }
                }
                DropDownList1.SelectedValue = prid1.Tables[0].Rows[0][2].ToString();
                DataSet trid1 = jlxs.getRegionbycode(Convert.ToInt32(bid1.Tables[0].Rows[0]["data_type"]));
                if (trid1.Tables[0].Rows.Count > 0)
                {
                    DropDownList1.SelectedValue = trid1.Tables[0].Rows[0]["data_code"].ToString();
                }
            }
        }
        /// <summary>
        /// Only closes the browser window; nothing is saved.
        /// </summary>
        protected void btn_return_Click(object sender, EventArgs e)
        {
            Response.Write("<script>window.close();</script>");
        }
        /// <summary>
        /// 选择一级菜单下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinds DropDownList2 with the children of the chosen first-level code, showing
            // data_name and using data_code as the value; DropDownList3 keeps its items.
            int rid = Convert.ToInt32(DropDownList1.SelectedItem.Value);
            DataSet dss = jlxs.getRegionbytype(rid);
            DropDownList2.DataSource = dss;
            DropDownList2.DataTextField = "data_name";
            DropDownList2.DataValueField = "data_code";
            DropDownList2.DataBind();
        }
        /// <summary>
        /// 选择二级菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty value adds the placeholder 无数据 with value 0 to DropDownList3's existing
            // items, and no lookup runs.
            if (DropDownList2.SelectedItem.Value == "")
            {
                ListItem list = new ListItem("无数据", "0");
                DropDownList3.Items.Add(list);
                return;
            }
            int rid = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet dss = jlxs.getRegionbytype(rid);
            DropDownList3.DataSource = dss;
            DropDownList3.DataTextField = "data_name";
            DropDownList3.DataValueField = "data_code";
            DropDownList3.DataBind();
        }
    }
}

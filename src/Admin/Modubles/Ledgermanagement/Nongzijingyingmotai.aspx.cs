/*
 * Edit page for an existing record, chosen by the en_id and type query values. On first load,
 * bind_data fills the text boxes and rebuilds three region dropdowns: DropDownList2 is the top
 * level, DropDownList3 the middle and DropDownList4 the lowest. Each level is rebuilt by walking
 * up from the record's region, as on the details page. The two dropdown handlers refill the lower
 * lists, or hide a lower list when it has no children. Saving updates the record with the code
 * from the lowest visible list. On success it alerts, sets returnValue to 1 and closes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Mis.BLL;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class Nongzijingyingmotai : System.Web.UI.Page
    {
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
     /// <summary>
     /// Data-access object used by bind_data, the save handler and both dropdown handlers.
     /// </summary>
     Mis.BLL.Nongzijingying nzjy = new Nongzijingying();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {   
                archive_date.Attributes.Add("onfocus","WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                bind_data();
                Context.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            }
        }
        public void bind_data()
        {
            Context.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            // Finds the top-level list in three lookups. It takes the children of code 1, then the
            // children of the first row's column-2 code, then the children of that result's
            // first-row code; those last children fill DropDownList2.
            DataSet ds1 = nzjy.getRegionbytype(1);
            ds1 = nzjy.getRegionbytype(Convert.ToInt32(ds1.Tables[0].Rows[0][2]));
            DataSet ds = nzjy.getRegionbytype(Convert.ToInt32(ds1.Tables[0].Rows[0][0]));
            for (int i = 0;i<ds.Tables[0].Rows.Count ;i++)
            {
                ListItem item = new ListItem();
                item.Value = ds.Tables[0].Rows[i][0].ToString();
                item.Text = ds.Tables[0].Rows[i][1].ToString();
                DropDownList2.Items.Add(item);
            }
            // Unlike the details page, the type comes from the query string. The code reads row 0
            // without checking, so a record must exist.
            DataSet ds2 = nzjy.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(Request.QueryString["type"]));
            txtname.Text = ds2.Tables[0].Rows[0]["en_name"].ToString();
            txtaddr.Text = ds2.Tables[0].Rows[0]["en_addr"].ToString();
            txtprincipal.Text = ds2.Tables[0].Rows[0]["en_principal"].ToString();
            txtphone.Text = ds2.Tables[0].Rows[0]["en_phone"].ToString();
            txtbusiness_scope.Text = ds2.Tables[0].Rows[0]["business_scope"].ToString();
            txtremarks.Text = ds2.Tables[0].Rows[0]["remarks"].ToString();
            ddlxingji.SelectedValue=ds2.Tables[0].Rows[0]["stars"].ToString();
            // Shows the date in its default string form, not yyyy-MM-dd; Convert.ToDateTime on
            // save parses the box text back.
            archive_date.Text = ds2.Tables[0].Rows[0]["archive_date"].ToString();
            // rid1 is the record's own region row; its siblings fill DropDownList4, which then
            // selects the record's region.
            DataSet rid1 = nzjy.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0]["region_id"]));
            DataSet qu = nzjy.getRegionbytype(Convert.ToInt32(rid1.Tables[0].Rows[0][2]));
            if (qu.Tables[0].Rows.Count>0)
            {
                DropDownList4.Visible = true;
                for (int i = 0; i < qu.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = qu.Tables[0].Rows[i][0].ToString();
                    item.Text = qu.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(item);
                }
            }
            DropDownList4.SelectedValue = rid1.Tables[0].Rows[0]["data_code"].ToString();
            // Steps up to the parent, lists the parent's siblings in DropDownList3 and selects the
            // parent code.
            DataSet bid1 = nzjy.getRegionbycode(Convert.ToInt32(rid1.Tables[0].Rows[0][2]));
            bid1 = nzjy.getRegionbytype(Convert.ToInt32(bid1.Tables[0].Rows[0][2]));
            if (bid1.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                for (int i = 0; i < bid1.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = bid1.Tables[0].Rows[i][0].ToString();
                    item.Text = bid1.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(item);
                }
            }
            DropDownList3.SelectedValue = rid1.Tables[0].Rows[0][2].ToString();
            // bid1's first row holds the grandparent code as data_type; prid1 is that row, and its
            // data_code is selected in DropDownList2.
            DataSet prid1 = nzjy.getRegionbycode(Convert.ToInt32(bid1.Tables[0].Rows[0]["data_type"]));
            if (prid1.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = prid1.Tables[0].Rows[0]["data_code"].ToString();
            }
            if (prid1.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = prid1.Tables[0].Rows[0]["data_code"].ToString();
            }
        }
        protected void btn_baocun_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Uses the lowest visible list, checking DropDownList4 first, then 3, then 2. For
            // example, when DropDownList4 is hidden because the middle region has no children, the
            // DropDownList3 code is saved. If none are visible, i stays 0.
            if (DropDownList4.Visible==true)
            {
          i=     nzjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]),txtname.Text, Convert.ToInt32(DropDownList4.SelectedValue), txtaddr.Text, txtprincipal.Text, txtphone.Text, txtbusiness_scope.Text, txtremarks.Text, Convert.ToInt32(ddlxingji.SelectedItem.Value), Convert.ToDateTime(archive_date.Text));
            }
            else if (DropDownList3.Visible == true)
            {
                i = nzjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txtname.Text, Convert.ToInt32(DropDownList3.SelectedValue), txtaddr.Text, txtprincipal.Text, txtphone.Text, txtbusiness_scope.Text, txtremarks.Text, Convert.ToInt32(ddlxingji.SelectedItem.Value), Convert.ToDateTime(archive_date.Text));
            }
            else if (DropDownList2.Visible == true)
            {
                i = nzjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txtname.Text, Convert.ToInt32(DropDownList2.SelectedValue), txtaddr.Text, txtprincipal.Text, txtphone.Text, txtbusiness_scope.Text, txtremarks.Text, Convert.ToInt32(ddlxingji.SelectedItem.Value), Convert.ToDateTime(archive_date.Text));
            }
            // An update count of 0 shows nothing and leaves the window open.
            if ( i>0)
            {
                this.Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('修改成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int rid = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet dt = nzjy.getRegionbytype(rid);
           
            // Clears DropDownList3 so the new children replace the old ones instead of being
            // appended.
            DropDownList3.Items.Clear();
         
            if (dt.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                // DropDownList4 is shown at this point and hidden again below if the first middle
                // entry has no children.
                DropDownList4.Visible = true;
                for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = dt.Tables[0].Rows[i][0].ToString();
                    item.Text = dt.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(item);
                }
                // SelectedValue is the first item just added, so DropDownList4 lists the children
                // of the first middle-level entry.
                DataSet district = nzjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (district.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int m = 0; m < district.Tables[0].Rows.Count; m++)
                    {
                        ListItem ms = new ListItem();
                        ms.Value = district.Tables[0].Rows[m][0].ToString();
                        ms.Text = district.Tables[0].Rows[m][1].ToString();
                        DropDownList4.Items.Add(ms);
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
                // With no children, both lower lists are emptied and hidden, so the save falls
                // back to DropDownList2's code.
                DropDownList3.Items.Clear();
                DropDownList3.Visible = false;
                DropDownList4.Items.Clear();
                DropDownList4.Visible = false;
            }
        }
        /// <summary>
        /// Refills DropDownList4 with the children of the chosen middle-level code.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int rid = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet dt = nzjy.getRegionbytype(rid);
            
          
            if (dt.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = dt.Tables[0].Rows[i][0].ToString();
                    item.Text = dt.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(item);
                }
            }
            else
            {
                // The old items stay but are hidden, so the save uses DropDownList3 instead.
                DropDownList4.Visible = false;
            }
        }
    }
}

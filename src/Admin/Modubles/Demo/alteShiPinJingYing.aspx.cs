/*
 * Edits one record, chosen by the en_id and type query values, in a page that closes its own
 * window after a successful save. On the first load it fills the type list, a four-level region
 * cascade and the text fields from that record. The region lists form a chain: each level holds
 * the entries listed under the entry chosen one level above, with DropDownList1 at the top and
 * DropDownList4 deepest. The selection-change handlers refill the lower levels and show or hide
 * them, and Button1_Click1 saves the deepest visible list as the record's region. All data access
 * goes through the single spjy instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.Lib;
using Mis.DAL;
namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class AlteShiPinJingYing : System.Web.UI.Page
    {
        /// <summary>
        /// getRegionbytype(code) returns the rows listed under a code, with column 0 as the item
        /// value and column 1 as its text. getRegionbycode(code) returns the row for one code, and
        /// its column 2 (data_type) is the code that row is listed under.
        /// </summary>
        private Mis.BLL.ShiPinJingYing spjy = new Mis.BLL.ShiPinJingYing();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included, so the client-side date picker stays
            // attached to TextBox1. The yyyy-MM-dd text it writes is what Convert.ToDateTime
            // parses on save.
            TextBox1.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                // Only the first request fills the lists and fields; on postbacks view state
                // carries them. Refilling them here would overwrite the user's edits and duplicate
                // the list items.
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                DataSet ds10 = spjy.getRegionbytype(2003);
                DataSet dsss = spjy.getRegionbytype(Convert.ToInt32(ds10.Tables[0].Rows[0][2]));
                // DropDownList5 holds the entries listed under code 200301. The record's
                // en_type_id is selected in it below, so that value must be among these items or
                // the assignment throws.
                int regioncode0 = 200301;
                DataSet ds0 = spjy.getRegionbytype(regioncode0);
                for (int i = 0; i < ds0.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds0.Tables[0].Rows[i][0].ToString();
                    li.Text = ds0.Tables[0].Rows[i][1].ToString();
                    DropDownList5.Items.Add(li);
                }
                // The top level is found indirectly: column 2 of the first row listed under code 1
                // gives the code whose rows fill DropDownList1. An empty result for code 1 makes
                // Rows[0] throw.
                DataSet dssss = spjy.getRegionbytype(1);
                DataSet ds = spjy.getRegionbytype(Convert.ToInt32(dssss.Tables[0].Rows[0][2]));
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList1.Items.Add(li);
                }

                // The second level starts with the children of the default top-level item; the
                // record's own top-level region refills it below.
                int region_code = Convert.ToInt32(DropDownList1.SelectedItem.Value);
                DataSet region = spjy.getRegionbytype(region_code);
                for (int i = 0; i < region.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = region.Tables[0].Rows[i][0].ToString();
                    li.Text = region.Tables[0].Rows[i][1].ToString();
                    DropDownList2.Items.Add(li);
                }

                // A missing query value converts to 0, because Convert.ToInt32 of a null string
                // returns 0. The record must exist, since Rows[0] is read directly. Each
                // SelectedValue assignment below throws ArgumentOutOfRangeException if its value
                // is not among that list's items.
                DataSet ds1 = spjy.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(Request.QueryString["type"]));
                DropDownList5.SelectedValue = ds1.Tables[0].Rows[0]["en_type_id"].ToString();
                TextBox2.Text = ds1.Tables[0].Rows[0]["en_name"].ToString();
                TextBox3.Text = ds1.Tables[0].Rows[0]["en_addr"].ToString();
                TextBox4.Text = ds1.Tables[0].Rows[0]["en_principal"].ToString();
                TextBox5.Text = ds1.Tables[0].Rows[0]["en_phone"].ToString();
                TextBox8.Text = ds1.Tables[0].Rows[0]["business_scope"].ToString();
                TextBox7.Text = ds1.Tables[0].Rows[0]["license_number"].ToString();
                DropDownList6.SelectedValue = ds1.Tables[0].Rows[0]["stars"].ToString();
                TextBox1.Text = ds1.Tables[0].Rows[0]["archive_date"].ToString();
                // From here the record's region is walked upward, each step passing column 2
                // (data_type) to getRegionbycode. ds2 is the region's own row, ds3 its parent, and
                // ds4 first the grandparent and then the great-grandparent. For a region R under P
                // under G under T, DropDownList4 lists P's children and selects R, DropDownList3
                // lists G's children and selects P, DropDownList2 lists T's children and selects
                // G, and DropDownList1 selects T.
                DataSet ds2 = spjy.getRegionbycode(Convert.ToInt32(ds1.Tables[0].Rows[0]["region_id"]));
                DataSet region0 = spjy.getRegionbytype(Convert.ToInt32((ds2.Tables[0].Rows[0][2])));
                // The visibility set here decides which list Button1_Click1 saves from.
                if (region0.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < region0.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Value = region0.Tables[0].Rows[i][0].ToString();
                        li.Text = region0.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(li);
                    }
                }
                DropDownList4.SelectedValue = ds2.Tables[0].Rows[0]["data_code"].ToString();
                DataSet ds3 = spjy.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));
                DataSet region1 = spjy.getRegionbytype(Convert.ToInt32(ds3.Tables[0].Rows[0][2]));
                if (region1.Tables[0].Rows.Count > 0)
                {
                    DropDownList3.Visible = true;
                    for (int i = 0; i < region1.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Value = region1.Tables[0].Rows[i][0].ToString();
                        li.Text = region1.Tables[0].Rows[i][1].ToString();
                        DropDownList3.Items.Add(li);
                    }
                   
                }
                // The parent and grandparent rows supply the values selected in the upper lists. Each step
                // is guarded because a region near the top has no further parent.
                DataSet ds4 = spjy.getRegionbycode(Convert.ToInt32(ds3.Tables[0].Rows[0]["data_type"]));
                if (ds4.Tables[0].Rows.Count > 0)
                {
                    DropDownList3.SelectedValue = ds3.Tables[0].Rows[0]["data_code"].ToString();
                }
                // This uses the same check as above, so DropDownList2 is rebuilt only when the
                // record's region has a grandparent row. Otherwise it keeps the children of
                // DropDownList1's first item.
                if (ds4.Tables[0].Rows.Count > 0)
                {
                    // The grandparent's siblings, under the record's top-level region, fill DropDownList2.
                    DropDownList2.Items.Clear();
                    region = spjy.getRegionbytype(Convert.ToInt32(ds4.Tables[0].Rows[0][2]));
                    for (int i = 0; i < region.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Value = region.Tables[0].Rows[i][0].ToString();
                        li.Text = region.Tables[0].Rows[i][1].ToString();
                        DropDownList2.Items.Add(li);
                    }
                    DropDownList2.SelectedValue = ds4.Tables[0].Rows[0]["data_code"].ToString();
                    if (ds4.Tables[0].Rows.Count > 0)
                    {
                        // ds4 is reused for the next level up. If the grandparent has no parent
                        // row, DropDownList1 keeps its first item.
                        ds4 = spjy.getRegionbycode(Convert.ToInt32(ds4.Tables[0].Rows[0]["data_type"]));
                        if (ds4.Tables[0].Rows.Count > 0)
                        {
                            DropDownList1.SelectedValue = ds4.Tables[0].Rows[0]["data_code"].ToString();
                        }
                    }
                    
                }
            }
        }
        /// <summary>
        /// The region code comes from the deepest visible list, checked from DropDownList4 upward,
        /// because a hidden lower list can still hold items left over from an earlier choice. For
        /// example, with DropDownList4 hidden and DropDownList3 visible, the code comes from
        /// DropDownList3. Convert.ToDateTime throws if TextBox1 is empty or cannot be parsed.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            int i = 0;
            if (DropDownList4.Visible == true)
            {
                i = spjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(DropDownList5.SelectedValue), TextBox2.Text, Convert.ToInt32(DropDownList4.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList6.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));
            }
            else
            {
                if (DropDownList3.Visible == true)
                {
                    i = spjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(DropDownList5.SelectedValue), TextBox2.Text, Convert.ToInt32(DropDownList3.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList6.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));
                }
                else
                {
                    if (DropDownList2.Visible == true)
                    {
                        i = spjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(DropDownList5.SelectedValue), TextBox2.Text, Convert.ToInt32(DropDownList2.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList6.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));
                    }
                    else
                    {
                        i = spjy.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(DropDownList5.SelectedValue), TextBox2.Text, Convert.ToInt32(DropDownList1.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList6.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));
                    }
                }
            }
            // A positive count from updSpeciesBreedinginfo counts as success. The startup script
            // then alerts, sets window.returnValue to 1 and closes the window. Any other result
            // shows nothing.
            if (i>0)
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('修改成功！！！');;window.returnValue=1;window.close();</script>");
            }
            
        }
        /// <summary>
        /// Changing the top level rebuilds only DropDownList2 and hides the two levels below it;
        /// their old items stay in place but drop out of the save. When the new top entry has no
        /// children, every lower list is hidden, so the save falls back to DropDownList1.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int region_code = Convert.ToInt32(DropDownList1.SelectedItem.Value);
            DataSet region = spjy.getRegionbytype(region_code);
            if (region.Tables[0].Rows.Count > 0)
            {
                DropDownList2.Visible = true;
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
                DropDownList2.Items.Clear();
                for (int i = 0; i < region.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = region.Tables[0].Rows[i][0].ToString();
                    li.Text = region.Tables[0].Rows[i][1].ToString();
                    DropDownList2.Items.Add(li);
                }
            }
            else
            {
                DropDownList2.Visible = false;
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
            }
        }
        /// <summary>
        /// DropDownList3 is cleared before the check, so an empty result leaves no old items
        /// behind. After it is filled, its first item is selected by default, and that item's
        /// children fill DropDownList4, which stays visible only when it has any.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int region_code = Convert.ToInt32(DropDownList2.SelectedItem.Value);
          
            DataSet region = spjy.getRegionbytype(region_code);
            DropDownList3.Items.Clear();
            if (region.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < region.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = region.Tables[0].Rows[i][0].ToString();
                    li.Text = region.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(li);
                }
                DataSet regions = spjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (regions.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < regions.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Value = regions.Tables[0].Rows[i][0].ToString();
                        li.Text = regions.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(li);
                    }
                }
                else
                {
                    DropDownList4.Visible = false;
                }
            }
            else
            {
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
            }
        }
        /// <summary>
        /// Only DropDownList4 depends on this level. When the chosen entry has no children,
        /// DropDownList4 is hidden without being cleared, so the save uses DropDownList3.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int region_code = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet region = spjy.getRegionbytype(region_code);
            if (region.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < region.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = region.Tables[0].Rows[i][0].ToString();
                    li.Text = region.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(li);
                }
            }
            else
            {
                DropDownList4.Visible = false;
            }
        }
    }
}

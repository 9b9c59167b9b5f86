/*
 * Adds one business record through the business-layer object nzjy, placing it in a region picked
 * from up to three cascading lists. Page_Load fills the lists from region 1001 downward, taking
 * the first entry at each level. The change handlers rebuild the lower lists and hide any that
 * have no entries. btn_baocun_Click saves with the deepest visible list's value as the region and
 * the type query value as the record type, and a success script closes the window with returnValue
 * 1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class motaiAddNongzijingying : System.Web.UI.Page
    {
        /// <summary>
        /// Serves both the region lookups and the insert.
        /// </summary>
        Mis.BLL.Nongzijingying nzjy = new Mis.BLL.Nongzijingying();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load so the archive date box opens a yyyy-MM-dd date picker.
            this.archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);

                //添加：市，区
                DataSet cityID = nzjy.getRegionbytype(1);
                cityID = nzjy.getRegionbytype(Convert.ToInt32(cityID.Tables[0].Rows[0][2]));
                int type = 0;
             
                    // The top list is filled with the children of region 1001.
                    type = 1001;
               
                DataSet ds = nzjy.getRegionbytype(type);
            
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    this.DropDownList2.Items.Add(li);
                }
                // Each lower list is filled from the first item of the list above it, because a
                // newly filled list selects index 0. An empty top list leaves SelectedItem null
                // and throws; an empty lower list is hidden, as in the change handlers.
                DataSet ds2 = nzjy.getRegionbytype(Convert.ToInt32(DropDownList2.SelectedItem.Value));
                for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds2.Tables[0].Rows[i][0].ToString();
                    li.Text = ds2.Tables[0].Rows[i][1].ToString();
                    this.DropDownList3.Items.Add(li);
                }
                if (DropDownList3.Items.Count == 0)
                {
                    DropDownList3.Visible = false;
                    DropDownList4.Visible = false;
                    return;
                }
                // DropDownList3 has at least one item here, so its first item selects the rows for
                // DropDownList4.
                DataSet ds3 = nzjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedItem.Value));
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds3.Tables[0].Rows[i][0].ToString();
                    li.Text = ds3.Tables[0].Rows[i][1].ToString();
                    this.DropDownList4.Items.Add(li);
                }
                // With no children under that first entry, DropDownList4 is hidden and the save
                // falls back to DropDownList3.
                DropDownList4.Visible = DropDownList4.Items.Count > 0;
            }
        }
        protected void btn_baocun_Click(object sender, EventArgs e)
        {
            int row = 0;
            // The region saved is the deepest list still visible: DropDownList4, else
            // DropDownList3, else DropDownList2. If none of them is visible, row stays 0 and no
            // message appears.
            if (DropDownList4.Visible != false)
            {
                // A missing type query value converts to 0, and archive_date must parse as a date
                // or Convert.ToDateTime throws.
                row = nzjy.addSpeciesBreedinginfo(txtname.Text, Convert.ToInt32(Request.QueryString["type"]), int.Parse(DropDownList4.SelectedValue), txtaddr.Text, txtprincipal.Text, txtphone.Text, txtbusiness_scope.Text, txtremarks.Text, int.Parse(ddlxingji.SelectedItem.Value), Convert.ToDateTime(archive_date.Text));
            }
            else
            {
                if (DropDownList3.Visible != false)
                {
                    row = nzjy.addSpeciesBreedinginfo(txtname.Text, Convert.ToInt32(Request.QueryString["type"]), int.Parse(DropDownList3.SelectedValue), txtaddr.Text, txtprincipal.Text, txtphone.Text, txtbusiness_scope.Text, txtremarks.Text, int.Parse(ddlxingji.SelectedItem.Value), Convert.ToDateTime(archive_date.Text));
                }
                else
                {
                    if (DropDownList2.Visible != false)
                    {
                        row = nzjy.addSpeciesBreedinginfo(txtname.Text, Convert.ToInt32(Request.QueryString["type"]), int.Parse(DropDownList2.SelectedValue), txtaddr.Text, txtprincipal.Text, txtphone.Text, txtbusiness_scope.Text, txtremarks.Text, int.Parse(ddlxingji.SelectedItem.Value), Convert.ToDateTime(archive_date.Text));
                    }
                }
            }
            if (row > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('添加成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }
        /// <summary>
        /// Clears DropDownList3 first, then shows both lower lists when the chosen entry has
        /// children and fills DropDownList4 from DropDownList3's first entry, hiding whichever list
        /// ends up empty.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet ds = nzjy.getRegionbytype(type);
            DropDownList3.Items.Clear();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    this.DropDownList3.Items.Add(li);
                }
                // SelectedValue here is the first item just added, since the list was cleared and
                // refilled.
                DataSet ds2=nzjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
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
                else { DropDownList4.Items.Clear(); DropDownList4.Visible = false; }
            }
            else { DropDownList3.Items.Clear(); DropDownList3.Visible = false; DropDownList4.Items.Clear(); DropDownList4.Visible = false; }
        }

        /// <summary>
        /// Only DropDownList4 depends on this list, so only it is rebuilt or hidden; when it is
        /// hidden its old items stay, but the save skips it.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet ds = nzjy.getRegionbytype(type);
            
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    this.DropDownList4.Items.Add(li);
                }
            }
            else { DropDownList4.Visible = false; }
        }
    }
}

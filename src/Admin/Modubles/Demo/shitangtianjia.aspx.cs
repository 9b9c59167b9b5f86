/*
 * Adds a record from a form whose region comes from up to three cascading drop-down lists, each
 * filled from `getRegionbytype` with the parent id of the level above. The lists start at a fixed
 * top-level parent. On first load, and again whenever `ddl1` or `ddl2` changes, each lower list is
 * rebuilt from the first item of the list above, and a list with no children is hidden. The save
 * handlers read that visibility to send the region id of the deepest visible list together with
 * the text fields. On success the page closes its window with a return value of 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.DAL;
using Mis.BLL;
using System.Data;
using Mis.Lib.Web;



namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class shitangtianjia : System.Web.UI.Page
    {
        /// <summary>
        /// One business object per page instance; every query and the insert below go through it.
        /// </summary>
        Mis.BLL.shitangcaiwu tyjg = new Mis.BLL.shitangcaiwu();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning the result of `check()` from `onclick` means the postback only happens
            // when that client-side function returns true.
            btnadd.Attributes.Add("onclick", "return check()");
            // The picker writes `yyyy-MM-dd` text, which the save handlers later parse with
            // `Convert.ToDateTime`.
            txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                // No caching, so reopening the page reloads the region lists instead of showing a
                // stored copy.
                Response.Cache.SetCacheability(HttpCacheability.NoCache);

                // Each returned row is read as column 0 for the item value (a numeric region id)
                // and column 1 for the display text.
                DataSet ds = tyjg.getRegionbytype(1001);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = ds.Tables[0].Rows[i][0].ToString();
                    item.Text = ds.Tables[0].Rows[i][1].ToString();
                    ddl1.Items.Add(item);

                }
                // This throws if the top level comes back empty, since SelectedItem is then null.
                int type = System.Convert.ToInt32(ddl1.SelectedItem.Value);
                // A freshly filled `DropDownList` has its first item selected, so `ddl2` shows the
                // children of `ddl1`'s first entry.
                DataSet ds2 = tyjg.getRegionbytype(type);
                for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = ds2.Tables[0].Rows[i][0].ToString();
                    item.Text = ds2.Tables[0].Rows[i][1].ToString();
                    ddl2.Items.Add(item);
                }
                // An empty level is hidden, as the change handlers do, so saving takes the region
                // from the deepest list that has items.
                if (ddl2.Items.Count == 0)
                {
                    ddl2.Visible = false;
                    ddl3.Visible = false;
                    return;
                }
                // As above, the first `ddl2` item decides the children loaded into `ddl3`.
                int type3 = System.Convert.ToInt32(ddl2.SelectedItem.Value);
                DataSet ds3 = tyjg.getRegionbytype(type3);
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = ds3.Tables[0].Rows[i][0].ToString();
                    item.Text = ds3.Tables[0].Rows[i][1].ToString();
                    ddl3.Items.Add(item);
                }
                // With no third-level children, `ddl3` is hidden and saving falls back to `ddl2`.
                ddl3.Visible = ddl3.Items.Count > 0;

                
            }
        }
        protected void btnadd_Click(object sender, EventArgs e)
        {
            int t_id=0;
            // The deepest visible list gives the region id. For example, with `ddl3` hidden and
            // `ddl2` visible, `ddl2.SelectedValue` is saved. `ddlstars` and the date text must
            // convert to int and `DateTime`, or the conversion throws before anything is saved.
            if (ddl3.Visible != false)
            {
                t_id = tyjg.addSpeciesBreedinginfo((txt_Name.Text), 200403,
                    System.Convert.ToInt32(ddl3.SelectedValue), (txt_Address.Text), (txt_principal.Text), (txt_phone.Text), (txt_license_number.Text), (txtremarks.Text), System.Convert.ToInt32(ddlstars.SelectedItem.Value), System.Convert.ToDateTime(txt_archive_date.Text));
            }
            else 
            {
                if (ddl2.Visible != false)
                {
                    t_id = tyjg.addSpeciesBreedinginfo((txt_Name.Text), 200403,
                    System.Convert.ToInt32(ddl2.SelectedValue), (txt_Address.Text), (txt_principal.Text), (txt_phone.Text), (txt_license_number.Text), (txtremarks.Text), System.Convert.ToInt32(ddlstars.SelectedItem.Value), System.Convert.ToDateTime(txt_archive_date.Text));
                }
                else 
                {
                    t_id = tyjg.addSpeciesBreedinginfo((txt_Name.Text), 200403,
                    System.Convert.ToInt32(ddl1.SelectedValue), (txt_Address.Text), (txt_principal.Text), (txt_phone.Text), (txt_license_number.Text), (txtremarks.Text),System.Convert.ToInt32(ddlstars.SelectedItem.Value), System.Convert.ToDateTime(txt_archive_date.Text));
                }
            }
            
            // A positive id from the insert counts as success; otherwise the page simply
            // re-renders with no message.
            if (t_id > 0)
            {
                // The script runs when the response loads in the browser: it alerts, sets
                // `returnValue` to 1 for whatever opened this window, and closes it.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！');;window.returnValue=1;window.close();</script>"); 
            }
        }
        /// <summary>
        /// Rebuilds both lower levels, because a new top-level choice invalidates `ddl2` and `ddl3`
        /// alike.
        /// </summary>
        protected void ddl1_SelectedIndexChanged1(object sender, EventArgs e)
        {
            int type = System.Convert.ToInt32(ddl1.SelectedItem.Value);
            DataSet ds = tyjg.getRegionbytype(type);
            // Cleared before the row check, so a top level with no children leaves `ddl2` empty as
            // well as hidden.
            ddl2.Items.Clear();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl2.Visible = true;
                // Shown optimistically; the inner check hides `ddl3` again if the new second level
                // has no children.
                ddl3.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = ds.Tables[0].Rows[i][0].ToString();
                    item.Text = ds.Tables[0].Rows[i][1].ToString();
                    ddl2.Items.Add(item);
                }
                // This is the first item just added, matching the first-load behaviour.
                int type2=System.Convert.ToInt32(ddl2.SelectedValue);
                DataSet ds1 = tyjg.getRegionbytype(type2);
                ddl3.Items.Clear();
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ddl3.Visible = true;
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        ListItem item = new ListItem();
                        item.Value = ds1.Tables[0].Rows[i][0].ToString();
                        item.Text = ds1.Tables[0].Rows[i][1].ToString();
                        ddl3.Items.Add(item);
                    }

                }
                else 
                {
                    ddl3.Visible = false;
                }
                
            }
            else 
            {
                // Both hidden, so the save uses `ddl1` directly.
                ddl2.Visible = false;
                ddl3.Visible = false;
            }
        }
        /// <summary>
        /// Only `ddl3` depends on this choice; `ddl1` and `ddl2` keep their contents.
        /// </summary>
        protected void ddl2_SelectedIndexChanged1(object sender, EventArgs e)
        {
            int type = System.Convert.ToInt32(ddl2.SelectedItem.Value);
            DataSet ds = tyjg.getRegionbytype(type);
            // When there are no children, `ddl3`'s old items are not cleared, only hidden. That is
            // enough, because the save ignores a hidden `ddl3`.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl3.Items.Clear();
                ddl3.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Value = ds.Tables[0].Rows[i][0].ToString();
                    item.Text = ds.Tables[0].Rows[i][1].ToString();
                    ddl3.Items.Add(item);
                }
            }
            else 
            {
                ddl3.Visible = false;
            }
        }
        protected void ddl3_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same save logic as `btnadd_Click`, using the same deepest-visible-list rule and the same
        /// success script.
        /// </summary>
        protected void btnadd_Click1(object sender, EventArgs e)
        {

            int t_id = 0;
            if (ddl3.Visible != false)
            {
                t_id = tyjg.addSpeciesBreedinginfo((txt_Name.Text), 200403,
                System.Convert.ToInt32(ddl3.SelectedValue), (txt_Address.Text), (txt_principal.Text), (txt_phone.Text), (txt_license_number.Text), (txtremarks.Text), System.Convert.ToInt32(ddlstars.SelectedItem.Value), System.Convert.ToDateTime(txt_archive_date.Text));
            }
            else
            {
                if (ddl2.Visible != false)
                {
                    t_id = tyjg.addSpeciesBreedinginfo((txt_Name.Text), 200403,
                    System.Convert.ToInt32(ddl2.SelectedValue), (txt_Address.Text), (txt_principal.Text), (txt_phone.Text), (txt_license_number.Text), (txtremarks.Text), System.Convert.ToInt32(ddlstars.SelectedItem.Value), System.Convert.ToDateTime(txt_archive_date.Text));
                }
                else
                {
                    t_id = tyjg.addSpeciesBreedinginfo((txt_Name.Text), 200403,
                    System.Convert.ToInt32(ddl1.SelectedValue), (txt_Address.Text), (txt_principal.Text), (txt_phone.Text), (txt_license_number.Text), (txtremarks.Text), System.Convert.ToInt32(ddlstars.SelectedItem.Value), System.Convert.ToDateTime(txt_archive_date.Text));
                }
            }


            if (t_id > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！');;window.returnValue=1;window.close();</script>");
            }
        }
    }
}

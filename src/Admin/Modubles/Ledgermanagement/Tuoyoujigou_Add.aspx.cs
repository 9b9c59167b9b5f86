/*
 * Adds one institution record. Three cascading region lists are filled from getRegionbytype,
 * starting with the children of code 1001; each lower list holds the children of the item chosen
 * above it and is hidden when there are none. On save, the selected value of the deepest visible
 * list becomes the region, and the form fields are converted and passed to addSpeciesBreedinginfo
 * with type 200404. A positive result shows an alert, sets window.returnValue to 1 and closes the
 * window, so the page expects to be opened as a dialog.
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
    public class Tuoyoujigou_Add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected TextBox txt_Name;
        protected DropDownList ddl1;
        protected DropDownList ddl2;
        protected DropDownList ddl3;
        protected TextBox txt_Address;
        protected TextBox txt_principal;
        protected TextBox txt_phone;
        protected TextBox txt_child_num;
        protected TextBox txt_Area;
        protected RadioButtonList RadioButtonList1;
        protected RadioButtonList RadioButtonList2;
        protected RadioButtonList RadioButtonList3;
        protected TextBox txtremarks;
        protected TextBox txt_archive_date;
        protected DropDownList ddlstars;
        protected Button btnadd;

        Mis.BLL.Tuoyoujigou tyjg = new Mis.BLL.Tuoyoujigou();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both client hooks are added on every request: check() can cancel the postback, and
            // the date box opens a picker in yyyy-MM-dd format.
            btnadd.Attributes.Add("onclick", "return check()");
            txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                DataSet ds = tyjg.getRegionbytype(1001);

                // Each region row supplies column 0 as the item value and column 1 as the text;
                // every list on this page reads the same layout.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    ddl1.Items.Add(li);
                }


                // On first load the second and third lists are seeded from whichever item each
                // list selects by default, the first one. An empty first list leaves SelectedItem
                // null and this line throws; an empty lower list is hidden, as in the change handlers.
                int id = Convert.ToInt32(ddl1.SelectedItem.Value);
                DataSet ds1 = tyjg.getRegionbytype(id);

                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds1.Tables[0].Rows[i][0].ToString();
                    li.Text = ds1.Tables[0].Rows[i][1].ToString();
                    ddl2.Items.Add(li);
                }
                // With no second-level regions, both lower lists are hidden and loading stops, so
                // ddl3 stays empty.
                if (ddl2.Items.Count == 0)
                {
                    ddl2.Visible = false;
                    ddl3.Visible = false;
                    return;
                }

                int id1 = Convert.ToInt32(ddl2.SelectedItem.Value);
                DataSet ds2 = tyjg.getRegionbytype(id1);

                for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds2.Tables[0].Rows[i][0].ToString();
                    li.Text = ds2.Tables[0].Rows[i][1].ToString();
                    ddl3.Items.Add(li);
                }
                // ddl3 is shown only when the first second-level item has children.
                ddl3.Visible = ddl3.Items.Count > 0;
            }

        }

        /// <summary>
        /// The region id comes from the most specific visible list, checked in the order ddl3,
        /// ddl2, ddl1. The conversions throw on bad input: txt_child_num must be an integer,
        /// txt_archive_date must be a date, and each radio list needs a selected item whose value
        /// is exactly one character.
        /// </summary>
        protected void btnadd_Click(object sender, EventArgs e)
        {
            int i = 0;



            if (ddl3.Visible == true)
            {
                i = tyjg.addSpeciesBreedinginfo(txt_Name.Text, 200404, Convert.ToInt32(ddl3.SelectedValue), txt_Address.Text, txt_principal.Text, txt_phone.Text, Convert.ToInt32(txt_child_num.Text), txt_Area.Text, Convert.ToChar(RadioButtonList1.SelectedItem.Value), Convert.ToChar(RadioButtonList2.SelectedItem.Value), Convert.ToChar(RadioButtonList3.SelectedItem.Value), txtremarks.Text, Convert.ToInt32(ddlstars.SelectedItem.Value), Convert.ToDateTime(txt_archive_date.Text));
            }
            else
            {
                if (ddl2.Visible == true)
                {
                    i = tyjg.addSpeciesBreedinginfo(txt_Name.Text, 200404, Convert.ToInt32(ddl2.SelectedValue), txt_Address.Text, txt_principal.Text, txt_phone.Text, Convert.ToInt32(txt_child_num.Text), txt_Area.Text, Convert.ToChar(RadioButtonList1.SelectedItem.Value), Convert.ToChar(RadioButtonList2.SelectedItem.Value), Convert.ToChar(RadioButtonList3.SelectedItem.Value), txtremarks.Text, Convert.ToInt32(ddlstars.SelectedItem.Value), Convert.ToDateTime(txt_archive_date.Text));
                }
                else
                {
                    i = tyjg.addSpeciesBreedinginfo(txt_Name.Text, 200404, Convert.ToInt32(ddl1.SelectedValue), txt_Address.Text, txt_principal.Text, txt_phone.Text, Convert.ToInt32(txt_child_num.Text), txt_Area.Text, Convert.ToChar(RadioButtonList1.SelectedItem.Value), Convert.ToChar(RadioButtonList2.SelectedItem.Value), Convert.ToChar(RadioButtonList3.SelectedItem.Value), txtremarks.Text, Convert.ToInt32(ddlstars.SelectedItem.Value), Convert.ToDateTime(txt_archive_date.Text));
                }
            }
            // A result of 0 or less shows nothing and leaves the window open.
            if (i > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('保存成功！');;window.returnValue=1;window.close();</script>");
            }
        }

        /// <summary>
        /// Rebuilds ddl2 from the new top-level choice and seeds ddl3 from ddl2's first item, which
        /// is selected after the refill. Each lower list is shown only if it ends up with items.
        /// </summary>
        protected void ddl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(ddl1.SelectedItem.Value);
            DataSet ds = tyjg.getRegionbytype(id);
            ddl2.Items.Clear();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl2.Visible = true;
                ddl3.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    ddl2.Items.Add(li);
                }
                DataSet ds1 = tyjg.getRegionbytype(Convert.ToInt32(ddl2.SelectedValue));
                ddl3.Items.Clear();
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ddl3.Visible = true;
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Value = ds1.Tables[0].Rows[i][0].ToString();
                        li.Text = ds1.Tables[0].Rows[i][1].ToString();
                        ddl3.Items.Add(li);
                    }
                }
                else
                {
                    ddl3.Visible = false;
                }

            }
            else
            {
                ddl2.Visible = false;
                ddl3.Visible = false;
            }
        }

        /// <summary>
        /// When the chosen item has no children, ddl3 is hidden but keeps its old items;
        /// btnadd_Click skips hidden lists, so those items are never saved.
        /// </summary>
        protected void ddl2_SelectedIndexChanged(object sender, EventArgs e)
        {

            int id = Convert.ToInt32(ddl2.SelectedItem.Value);
            DataSet ds = tyjg.getRegionbytype(id);
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl3.Items.Clear();
                ddl3.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    ddl3.Items.Add(li);
                }
            }
            else
            {
                ddl3.Visible = false;
            }
        }
    }
}

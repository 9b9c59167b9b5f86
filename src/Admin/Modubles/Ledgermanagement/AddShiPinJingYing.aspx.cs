/*
 * Form page for adding one record through ShiPinJingYing.addSpeciesBreedinginfo. On the first load
 * it fills DropDownList5 from one getRegionbytype lookup. It then fills three cascading region
 * lists: DropDownList2 from a fixed type, and DropDownList3 and DropDownList4 from the value
 * selected one level up. Changing a level rebuilds the levels below it and hides any level that
 * has no children. On submit, the value of the deepest visible list is sent as the region. In
 * every lookup, column 0 of a row serves as the item value and column 1 as its text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Mis.BLL;
namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class AddShiPinJingYing : System.Web.UI.Page
    {
        /// <summary>
        /// One BLL instance per page object, shared by the load, change and submit handlers of a
        /// request.
        /// </summary>
        ShiPinJingYing spjy = new ShiPinJingYing();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Added on every request so the client date picker stays attached after postbacks; its
            // yyyy-MM-dd output is what Convert.ToDateTime parses on submit.
            TextBox1.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                // No caching, so reopening the form fetches fresh lists instead of a stored copy.
                this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);

                DataSet ds2 = spjy.getRegionbytype(2003);
                DataSet ds1 = spjy.getRegionbytype(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));
                int type = 200301;
                DataSet ds = spjy.getRegionbytype(type);
                int i;

                System.Web.UI.WebControls.ListItem cls;
                // Fills the list with one item per row, using column 0 as the value and column 1
                // as the text.
                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    cls = new System.Web.UI.WebControls.ListItem();
                    cls.Value = ds.Tables[0].Rows[i][0].ToString();
                    cls.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList5.Items.Add(cls);
                }

                DataSet ds5 = spjy.getRegionbytype(1);
                DataSet ds4 = spjy.getRegionbytype(Convert.ToInt32(ds5.Tables[0].Rows[0][2]));
                int type1 = 1001;
                DataSet ds3 = spjy.getRegionbytype(type1);

                for (i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    cls = new System.Web.UI.WebControls.ListItem();
                    cls.Value = ds3.Tables[0].Rows[i][0].ToString();
                    cls.Text = ds3.Tables[0].Rows[i][1].ToString();
                    DropDownList2.Items.Add(cls);
                }
                // After filling, a DropDownList selects its first item, so DropDownList3 starts
                // with that item's children; an empty DropDownList2 makes SelectedItem null and
                // this line throws.
                ds3 = spjy.getRegionbytype(Convert.ToInt32(DropDownList2.SelectedItem.Value));
                for (i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    cls = new System.Web.UI.WebControls.ListItem();
                    cls.Value = ds3.Tables[0].Rows[i][0].ToString();
                    cls.Text = ds3.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(cls);
                }
                // In the same way, DropDownList4 starts with the children of DropDownList3's first
                // item.
                ds3 = spjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedItem.Value));
                for (i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    cls = new System.Web.UI.WebControls.ListItem();
                    cls.Value = ds3.Tables[0].Rows[i][0].ToString();
                    cls.Text = ds3.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(cls);
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Levels are tried deepest first, so the most specific visible region is saved; if
            // none of the three is visible, i stays 0 and nothing is saved or shown.
            if (DropDownList4.Visible == true)
            {
                // Convert.ToDateTime throws a FormatException when the date box holds text that is
                // not a date, and Convert.ToInt32 does the same for a list with no valid value.
                i = spjy.addSpeciesBreedinginfo(TextBox2.Text, Convert.ToInt32(DropDownList5.SelectedValue), Convert.ToInt32(DropDownList4.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList1.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));
            }
            else if (DropDownList3.Visible == true)
            {
                i = spjy.addSpeciesBreedinginfo(TextBox2.Text, Convert.ToInt32(DropDownList5.SelectedValue), Convert.ToInt32(DropDownList3.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList1.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));

            }
            else if (DropDownList2.Visible == true)
            {

                i = spjy.addSpeciesBreedinginfo(TextBox2.Text, Convert.ToInt32(DropDownList5.SelectedValue), Convert.ToInt32(DropDownList2.SelectedValue), TextBox3.Text, TextBox4.Text, TextBox5.Text, TextBox8.Text, TextBox7.Text, Convert.ToInt32(DropDownList1.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text));

            }
           
            // A positive return counts as success: the script alerts, sets window.returnValue to 1
            // for the opener and closes the window.
            if (i > 0)
            {
                this.Page.RegisterStartupScript("1", "<script>alert('添加成功');window.returnValue=1;window.close();</script>");


            }

        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds levels 3 and 4 from the new level-2 value.
            int type = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet _ds1 = spjy.getRegionbytype(type);

            DropDownList3.Items.Clear();
            if (_ds1.Tables[0].Rows.Count > 0)
            {
                // Both lower levels are shown again here because an earlier change may have hidden
                // them.
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < _ds1.Tables[0].Rows.Count; i++)
                {
                    System.Web.UI.WebControls.ListItem cls = new System.Web.UI.WebControls.ListItem();
                    cls.Value = _ds1.Tables[0].Rows[i][0].ToString();
                    cls.Text = _ds1.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(cls);
                }
                // The new first item of DropDownList3 is selected, so level 4 is refilled from its
                // children.
                DataSet ds = spjy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        System.Web.UI.WebControls.ListItem cls = new System.Web.UI.WebControls.ListItem();
                        cls.Value = ds.Tables[0].Rows[i][0].ToString();
                        cls.Text = ds.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(cls);
                    }
                }
                else
                {
                    // Hiding level 4 makes Button1_Click submit DropDownList3's value.
                    DropDownList4.Visible = false;
                }
            }
            else
            {
                // With no children, both lower lists are hidden, so DropDownList2's value is
                // submitted.
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
            }
        }

        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet ds = spjy.getRegionbytype(type);
            // Only level 4 depends on level 3; when there are no children, the old items are left
            // in place but hidden, and the level-3 value is submitted.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    System.Web.UI.WebControls.ListItem cls = new System.Web.UI.WebControls.ListItem();
                    cls.Value = ds.Tables[0].Rows[i][0].ToString();
                    cls.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(cls);
                }
            }
            else {
                DropDownList4.Visible = false;
            }
        }
    }
}

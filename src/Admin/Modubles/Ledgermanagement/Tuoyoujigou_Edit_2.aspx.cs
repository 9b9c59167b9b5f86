/*
 * Loads one record, chosen by the en_id request value, into an edit form and writes the edited
 * values back through the business-layer object tyjg. On first load bind_data fills the text
 * boxes, radio lists and star list from the record. It also rebuilds a three-level region cascade:
 * DropDownList2 at the top, DropDownList3 beneath it and DropDownList4 at the bottom. The two
 * SelectedIndexChanged handlers refill the lower lists when a higher one changes and hide a list
 * that gets no rows. btnEdit_Click saves the region code from the lowest list that is still
 * visible, so the Visible flags these methods set decide which code is stored.
 */
using System;
using System.Data;
using System.Web;
using Mis.BLL;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class Tuoyoujigou_Edit_2 : System.Web.UI.Page
    {
        /// <summary>
        /// One business-layer instance per page object; the region lookups, the record read and the
        /// update all go through it.
        /// </summary>
        Mis.BLL.Tuoyoujigou tyjg = new Mis.BLL.Tuoyoujigou();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request. On postbacks the controls keep their items and
            // values from view state, and bind_data appends list items without clearing, so
            // running it again would add every province a second time.
            if (!IsPostBack)
            {
                // Focusing the box opens the client-side WdatePicker, which writes dates as
                // yyyy-MM-dd; btnEdit_Click parses this text with Convert.ToDateTime.
                this.txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
                bind_data();
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
            }
        }
        /// <summary>
        /// 绑定源
        /// </summary>
        private DateTime archive_date;
        /// <summary>
        /// Fills the form in three steps: the province list, then the record fields, then the
        /// region lists rebuilt upward from the record's region_id. Every Rows[0] read needs at
        /// least one row, and an empty table throws IndexOutOfRangeException.
        /// </summary>
        public void bind_data()
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Two lookups come before the province list. The first row of getRegionbytype(1)
            // gives, in column 2, the argument for the next lookup, and that result's first row
            // gives, in column 0, the argument whose rows become DropDownList2's items, with
            // column 0 as value and column 1 as text.
            DataSet ds_region_id = tyjg.getRegionbytype(1);            
            ds_region_id = tyjg.getRegionbytype(Convert.ToInt32(ds_region_id.Tables[0].Rows[0][2]));
            DataSet ds_provice = tyjg.getRegionbytype(Convert.ToInt32(ds_region_id.Tables[0].Rows[0][0]));
            for (int i = 0; i < ds_provice.Tables[0].Rows.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = ds_provice.Tables[0].Rows[i][0].ToString();
                li.Text = ds_provice.Tables[0].Rows[i][1].ToString();
                this.DropDownList2.Items.Add(li);
            }
            // Fields are read by column position, so the mapping depends on the column order
            // getSpeciesBreedinginfoByEn_ID returns: column 1 goes to the name, 4 to the address,
            // 13 to the child count, and so on. Request["en_id"] checks the query string first,
            // then form, cookie and server variables.
            DataSet ds1 = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["en_id"]),200404);            
            this.txt_Name.Text = ds1.Tables[0].Rows[0][1].ToString();               
            this.txt_Address.Text = ds1.Tables[0].Rows[0][4].ToString();            
            this.txt_principal.Text = ds1.Tables[0].Rows[0][5].ToString();           
            this.txt_phone.Text = ds1.Tables[0].Rows[0][6].ToString();          
            this.txt_child_num.Text = ds1.Tables[0].Rows[0][13].ToString();        
            this.txt_Area.Text = ds1.Tables[0].Rows[0][14].ToString();           
            // Setting Text on a list control selects the item whose value equals that text, so
            // these lines pick the stored options rather than add new ones.
            this.RadioButtonList1.Text = ds1.Tables[0].Rows[0][15].ToString();          
            this.RadioButtonList2.Text = ds1.Tables[0].Rows[0][16].ToString();   
            this.RadioButtonList3.Text = ds1.Tables[0].Rows[0][17].ToString();            
            this.txtremarks.Text = ds1.Tables[0].Rows[0][18].ToString();
            // The stored value is parsed to a DateTime and written back with Convert.ToString, so
            // the box shows the current culture's date-and-time form until the picker replaces it.
            archive_date = Convert.ToDateTime(ds1.Tables[0].Rows[0][21].ToString());
            this.txt_archive_date.Text = Convert.ToString(archive_date);
            this.ddlstars.Text = ds1.Tables[0].Rows[0][22].ToString();
            // ds2 is the region row for the record's own region_id. Its column 2 value is the
            // lookup argument whose rows fill DropDownList4, and ds2's data_code is then selected
            // there.
            DataSet ds2 = tyjg.getRegionbycode(Convert.ToInt32(ds1.Tables[0].Rows[0]["region_id"]));
            DataSet ds3 = tyjg.getRegionbytype(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));
            if (ds3.Tables[0].Rows.Count > 0)
            {
                this.DropDownList4.Visible = true;
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    ListItem li2 = new ListItem();
                    li2.Value = ds3.Tables[0].Rows[i][0].ToString();
                    li2.Text = ds3.Tables[0].Rows[i][1].ToString();
                    this.DropDownList4.Items.Add(li2);
                }
            }
            this.DropDownList4.SelectedValue = ds2.Tables[0].Rows[0]["data_code"].ToString();
            // Moves one level up: the region whose code is ds2's column 2 is fetched, and that
            // row's own column 2 value gives the rows for DropDownList3, where ds2's column 2 is
            // selected.
            ds3 = tyjg.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0][2]));

            ds3 = tyjg.getRegionbytype(Convert.ToInt32(ds3.Tables[0].Rows[0][2]));
            if (ds3.Tables[0].Rows.Count > 0)
            {
                this.DropDownList3.Visible = true;
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    ListItem li1 = new ListItem();
                    li1.Value = ds3.Tables[0].Rows[i][0].ToString();
                    li1.Text = ds3.Tables[0].Rows[i][1].ToString();
                    this.DropDownList3.Items.Add(li1);
                }
            }
            this.DropDownList3.SelectedValue = ds2.Tables[0].Rows[0][2].ToString();
            // Looks up the row whose code is the data_type of ds3's first row and, when one
            // exists, selects its data_code in DropDownList2, which completes the top of the
            // cascade.
            DataSet ds_region_id1 = tyjg.getRegionbycode(Convert.ToInt32(ds3.Tables[0].Rows[0]["data_type"]));
            if (ds_region_id1.Tables[0].Rows.Count > 0)
            {
                this.DropDownList2.SelectedValue = ds_region_id1.Tables[0].Rows[0]["data_code"].ToString();
            }
            if (ds_region_id1.Tables[0].Rows.Count > 0)
            {
                this.DropDownList2.SelectedValue = ds_region_id1.Tables[0].Rows[0]["data_code"].ToString();
            }
        }

        /// <summary>
        /// Rebuilds both lower lists from the chosen top-level value. DropDownList3 gets the rows
        /// for that value, and DropDownList4 gets the rows for DropDownList3's value after the
        /// refill. If the first lookup is empty, both lower lists are cleared and hidden.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int data_type = Convert.ToInt32(this.DropDownList2.SelectedItem.Value);
            DataSet ds_region_id = tyjg.getRegionbytype(data_type);
            this.DropDownList3.Items.Clear();
            if (ds_region_id.Tables[0].Rows.Count > 0)
            {
                this.DropDownList3.Visible = true;
                this.DropDownList4.Visible = true;
                for (int i = 0; i < ds_region_id.Tables[0].Rows.Count; i++)
                {
                    ListItem li1 = new ListItem();
                    li1.Value = ds_region_id.Tables[0].Rows[i][0].ToString();
                    li1.Text = ds_region_id.Tables[0].Rows[i][1].ToString();
                    this.DropDownList3.Items.Add(li1);

                }
                // No item has been chosen since the refill, so SelectedValue returns the first
                // item's value.
                DataSet ds = tyjg.getRegionbytype(Convert.ToInt32(this.DropDownList3.SelectedValue));
                this.DropDownList4.Items.Clear();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    this.DropDownList4.Visible = true;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        ListItem li2 = new ListItem();
                        li2.Value = ds.Tables[0].Rows[i][0].ToString();
                        li2.Text = ds.Tables[0].Rows[i][1].ToString();
                        this.DropDownList4.Items.Add(li2);
                    }
                }
                else
                {
                    this.DropDownList4.Items.Clear();
                    this.DropDownList4.Visible = false;
                }
            }
            else
            {
                this.DropDownList3.Items.Clear();
                this.DropDownList3.Visible = false;
                this.DropDownList4.Items.Clear();
                this.DropDownList4.Visible = false;
            }
        }

        /// <summary>
        /// Sends every form value to updSpeciesBreedinginfo. The three branches differ only in the
        /// region code, which comes from DropDownList4 if it is visible, else DropDownList3, else
        /// DropDownList2. Convert.ToInt32 throws FormatException on non-numeric child-count text.
        /// Convert.ToChar throws it on a radio value longer than one character. A radio list with
        /// nothing selected has a null SelectedItem.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            int n = 0;
            if (this.DropDownList4.Visible)
            {                
                n = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]),
                                                                          this.txt_Name.Text, 
                                                                          Convert.ToInt32(this.DropDownList4.SelectedValue),
                                                                          this.txt_Address.Text,
                                                                          this.txt_principal.Text.ToString(),
                                                                          this.txt_phone.Text,
                                                                          Convert.ToInt32(this.txt_child_num.Text),
                                                                          this.txt_Area.Text,
                                                                          Convert.ToChar(this.RadioButtonList1.SelectedItem.Value),
                                                                          Convert.ToChar(this.RadioButtonList2.SelectedItem.Value),
                                                                          Convert.ToChar(this.RadioButtonList3.SelectedItem.Value),
                                                                          this.txtremarks.Text,
                                                                           Convert.ToInt32(this.ddlstars.SelectedItem.Value),
                                                                          Convert.ToDateTime(this.txt_archive_date.Text)
                                                                          ); 
            }
            else if (this.DropDownList3.Visible)
            {
                n = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]),
                                                                           this.txt_Name.Text, 
                                                                           Convert.ToInt32(this.DropDownList3.SelectedValue),
                                                                           this.txt_Address.Text,
                                                                           this.txt_principal.Text.ToString(),
                                                                           this.txt_phone.Text,
                                                                           Convert.ToInt32(this.txt_child_num.Text),
                                                                           this.txt_Area.Text,
                                                                           Convert.ToChar(this.RadioButtonList1.SelectedItem.Value),
                                                                           Convert.ToChar(this.RadioButtonList2.SelectedItem.Value),
                                                                           Convert.ToChar(this.RadioButtonList3.SelectedItem.Value),
                                                                           this.txtremarks.Text,
                                                                           Convert.ToInt32(this.ddlstars.SelectedItem.Value),
                                                                          Convert.ToDateTime(this.txt_archive_date.Text)
                                                                           );
            }
            else
            {

                n = tyjg.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]),
                                                                           this.txt_Name.Text, 
                                                                           Convert.ToInt32(this.DropDownList2.SelectedValue),
                                                                           this.txt_Address.Text,
                                                                           this.txt_principal.Text.ToString(),
                                                                           this.txt_phone.Text,
                                                                           Convert.ToInt32(this.txt_child_num.Text),
                                                                           this.txt_Area.Text,
                                                                           Convert.ToChar(this.RadioButtonList1.SelectedItem.Value),
                                                                           Convert.ToChar(this.RadioButtonList2.SelectedItem.Value),
                                                                           Convert.ToChar(this.RadioButtonList3.SelectedItem.Value),
                                                                           this.txtremarks.Text,
                                                                           Convert.ToInt32(this.ddlstars.SelectedItem.Value),
                                                                          Convert.ToDateTime(this.txt_archive_date.Text)
                                                                           );
            }
            // A positive count shows an alert, sets window.returnValue to 1 for the window that
            // opened this one as a dialog, and closes it. A count of 0 shows nothing and leaves
            // the form open.
            if (n > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('修改成功！');;window.returnValue=1;window.close();</script>");
            }
          
        }

        /// <summary>
        /// Refills DropDownList4 from the chosen middle-level value. On an empty result the list is
        /// only hidden and keeps its old items; being hidden is enough for btnEdit_Click to fall
        /// back to DropDownList3.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int data_type = Convert.ToInt32(this.DropDownList3.SelectedItem.Value);
            DataSet ds_region_id = tyjg.getRegionbytype(data_type);
            if (ds_region_id.Tables[0].Rows.Count > 0)
            {
                this.DropDownList4.Items.Clear();
                this.DropDownList4.Visible = true;
                for (int i = 0; i < ds_region_id.Tables[0].Rows.Count; i++)
                {
                    ListItem li1 = new ListItem();
                    li1.Value = ds_region_id.Tables[0].Rows[i][0].ToString();
                    li1.Text = ds_region_id.Tables[0].Rows[i][1].ToString();
                    this.DropDownList4.Items.Add(li1);
                }

            }
            else
            {
                this.DropDownList4.Visible = false;
            }
        }
    }
}

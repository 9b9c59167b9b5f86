/*
 * Serves one form for both adding and editing an en_info record, and the Number query value
 * decides which mode runs. On first load, an edit request fills the fields from the stored row.
 * Then three cascading region lists are filled through getRegionbytype, each one seeded from the
 * first item of the list above it. Saving either runs a parameterized UPDATE keyed on Number, or
 * checks the name with addPH and inserts through addPHinfo. The two region change handlers refill
 * the lower lists when a higher choice changes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Mis.BLL;
using Mis.Lib;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class PackingHouseAdd : System.Web.UI.Page
    {
        /// <summary>
        /// One connection shared by the page's handlers. The data adapter fill opens and closes it
        /// on its own, and the save handler opens and closes it around its update.
        /// </summary>
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
        /// <summary>
        /// Business-layer object used for the region lookups and for the duplicate check and insert
        /// of a new record.
        /// </summary>
        PackingHouseInFo bll = new PackingHouseInFo();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attaches the WdatePicker script with the yyyy-MM-dd format. This is the same format
            // the edit fill writes and the save paths parse with Convert.ToDateTime.
            txt_archive.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                // A Number value means edit mode, and the value is the en_id of the record to
                // load.
                if (Request["Number"] != null)
                {
                    // Convert.ToInt32 throws on non-numeric text, so Number must be an integer id.
                    int id = Convert.ToInt32(Request["Number"].ToString());
                    // The assignments below read by position, so the column order matters: 0 to 3
                    // are name, address, principal and phone, 4 is the type, 6 the licence, 7 the
                    // archive date and 8 the stars. The business_scope condition limits loading to
                    // rows holding that fixed value.
                    string cmdstr = "SELECT [en_name], [en_addr],[en_principal],[en_phone],[en_type_id], [en_id], [license_number],[archive_date],[stars] FROM [en_info] WHERE ( [business_scope] ='食品生产' and [en_id]=@en_id) ";
                    SqlDataAdapter sda = new SqlDataAdapter(cmdstr, con);
                    sda.SelectCommand.Parameters.Add(new SqlParameter("@en_id", id));
                    DataSet ds = new DataSet();
                    sda.Fill(ds);
                    // Expects one matching row: an id that matches nothing, or a row outside the
                    // business_scope condition, leaves Rows[0] without a row to read.
                    txt_name.Text = ds.Tables[0].Rows[0][0].ToString();
                    txt_addr3.Text = ds.Tables[0].Rows[0][1].ToString();
                    txt_principal.Text = ds.Tables[0].Rows[0][2].ToString();
                    txt_phone.Text = ds.Tables[0].Rows[0][3].ToString();
                    // The stored type must be one of the values already in ddl_typeid for the
                    // selection to take.
                    ddl_typeid.SelectedValue = ds.Tables[0].Rows[0][4].ToString();
                    txt_license.Text = ds.Tables[0].Rows[0][6].ToString();
                    // Goes through a string so the stored date is shown as yyyy-MM-dd; the
                    // archive_date must be non-null for the conversion to succeed.
                    txt_archive.Text = Convert.ToDateTime(ds.Tables[0].Rows[0][7].ToString()).ToString("yyyy-MM-dd");
                    ddl_stars.SelectedValue = ds.Tables[0].Rows[0][8].ToString();
                }

                // Runs whether or not Number is set, after the edit fields. Column 0 of each row
                // becomes the item value and column 1 its text, and type 1001 gives the top level.
                DataSet ds1 = bll.getRegionbytype(1001);
                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds1.Tables[0].Rows[i][0].ToString();
                    li.Text = ds1.Tables[0].Rows[i][1].ToString();
                    ddl_addr1.Items.Add(li);
                }

                // Right after filling, the selected item is the first one, so the first top-level
                // code chooses which second-level rows load.
                int type = Convert.ToInt32(ddl_addr1.SelectedItem.Value);
                DataSet ds2 = bll.getRegionbytype(type);
                for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds2.Tables[0].Rows[i][0].ToString();
                    li.Text = ds2.Tables[0].Rows[i][1].ToString();
                    ddl_addr2.Items.Add(li);
                }

                // Same step one level down: the first second-level code chooses the third-level
                // rows.
                int type1 = Convert.ToInt32(ddl_addr2.SelectedItem.Value);
                DataSet ds3 = bll.getRegionbytype(type1);
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Value = ds3.Tables[0].Rows[i][0].ToString();
                    li.Text = ds3.Tables[0].Rows[i][1].ToString();
                    ddl_addr3.Items.Add(li);
                }
                // The client-side check() runs before the postback, and a false return cancels the
                // save.
                BtnSave.Attributes.Add("onclick", "return check()");
            }
        }
        public void BindData()
        { }
        /// <summary>
        /// Branches on Number the same way Page_Load does: update the existing row, or insert a new
        /// one after a duplicate-name check.
        /// </summary>
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            if (Request["Number"] != null)
            {
                int id = Convert.ToInt32(Request["Number"].ToString());
                // Editing writes these columns; the region keeps its stored value.
                string str = "UPDATE [en_info] SET " +
                             "[en_name] = @en_name, " +
                             "[en_phone] = @en_phone, " +
                             "[en_addr] = @en_addr, " +
                             "[en_principal] = @en_principal, " +
                             "[en_type_id] = @en_type_id, " +
                             "[license_number] = @license_number, " +
                             "[archive_date] = @archive_date, " +
                             "[stars] = @stars " +
                             "WHERE [en_id] = @en_id";
                SqlCommand cmd = new SqlCommand(str, con);
                cmd.Parameters.Add(new SqlParameter("@en_name", txt_name.Text));
                cmd.Parameters.Add(new SqlParameter("@en_phone", txt_phone.Text));
                // en_addr receives the free-text address box, not the region lists.
                cmd.Parameters.Add(new SqlParameter("@en_addr", txt_addr3.Text));
                cmd.Parameters.Add(new SqlParameter("@en_principal", txt_principal.Text));
                cmd.Parameters.Add(new SqlParameter("@en_type_id", ddl_typeid.SelectedItem.Value));
                cmd.Parameters.Add(new SqlParameter("@license_number", txt_license.Text));
                // Parses the picker text; an empty or malformed date throws here, before the
                // connection is opened.
                cmd.Parameters.Add(new SqlParameter("@archive_date", Convert.ToDateTime(txt_archive.Text)));
                cmd.Parameters.Add(new SqlParameter("@stars", Convert.ToInt32(ddl_stars.SelectedItem.Value)));
                cmd.Parameters.Add(new SqlParameter("@en_id", id));
                con.Open();
                int i = cmd.ExecuteNonQuery();
                // ExecuteNonQuery returns the number of rows changed. Zero means no row had that
                // en_id, and the page then stays open with no message.
                if (i > 0)
                {
                    // Sets returnValue so the window that opened this page as a dialog can tell a
                    // save happened.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('修改成功！');window.close();window.returnValue=1</script>");
                }
                con.Close();
            }
            else
            {
                // addPH returning true means the name already exists, and nothing is inserted.
                bool head = bll.addPH(txt_name.Text);
                if (head == true)
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('该人员已存在！');</script>");
                }
                else
                {
                    // Saves the leaf region code from ddl_addr3 and the display text of all three
                    // levels, together with the free-text address. The type, region and stars
                    // conversions need numeric selected values.
                    int headinfo = bll.addPHinfo(txt_name.Text, Convert.ToInt32(ddl_typeid.SelectedItem.Value), Convert.ToInt32(ddl_addr3.SelectedValue), ddl_addr1.SelectedItem.Text, ddl_addr2.SelectedItem.Text, ddl_addr3.SelectedItem.Text, txt_addr3.Text, txt_principal.Text, txt_phone.Text, txt_license.Text, Convert.ToDateTime(txt_archive.Text), Convert.ToInt32(ddl_stars.SelectedItem.Value));
                    // headinfo is the count returned by addPHinfo, and only a positive value
                    // reports success and closes the window.
                    if (headinfo > 0)
                    {
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('添加成功');window.returnValue=1;window.close();</script>");
                    }
                }
            }
        }
        protected void btn_return_Click(object sender, EventArgs e)
        {
            // Writes the close script straight into the response and sets returnValue=1 without
            // saving anything.
            Response.Write("<script>window.returnValue=1;window.close();</script>");
        }

        /// <summary>
        /// Rebuilds both lower levels: ddl_addr2 from the new top-level code, then ddl_addr3 from
        /// ddl_addr2's first item after binding.
        /// </summary>
        protected void ddl_addr1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(ddl_addr1.SelectedItem.Value);
            DataSet ds = bll.getRegionbytype(type);
            // With no second-level rows, each lower list gets a single placeholder item and the
            // third level is not queried.
            if (ds.Tables[0].Rows.Count == 0)
            {
                ddl_addr2.Items.Clear();
                ddl_addr3.Items.Clear();
                ListItem li = new ListItem("无数据", "j");
                ddl_addr2.Items.Add(li);
                ddl_addr3.Items.Add(li);
                return;
            }
            // Binds by column name, data_name for the text and data_code for the value, where
            // Page_Load reads the rows by position.
            ddl_addr2.DataSource = ds;
            ddl_addr2.DataTextField = "data_name";
            ddl_addr2.DataValueField = "data_code";
            ddl_addr2.DataBind();
            if (ddl_addr2.Items == null)
            { return; }
            // After DataBind the first bound item is selected, so its code drives the third level.
            int data_type = Convert.ToInt32(ddl_addr2.SelectedItem.Value);
            DataSet ds1 = bll.getRegionbytype(data_type);
            if (ds1.Tables[0].Rows.Count == 0)
            {
                ddl_addr3.Items.Clear();
                ListItem li = new ListItem("无数据", "g");
                ddl_addr3.Items.Add(li);
                return;
            }
            ddl_addr3.DataSource = ds1;
            ddl_addr3.DataTextField = "data_name";
            ddl_addr3.DataValueField = "data_code";
            ddl_addr3.DataBind();
        }

        /// <summary>
        /// Refreshes only ddl_addr3, from the newly chosen second-level code.
        /// </summary>
        protected void ddl_addr2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For an empty value, a placeholder is appended to whatever ddl_addr3 already holds;
            // the list is not cleared first.
            if (ddl_addr2.SelectedItem.Value == "")
            {
                ListItem li = new ListItem("无数据", "0");
                ddl_addr3.Items.Add(li);
                return;
            }
            int type = Convert.ToInt32(ddl_addr2.SelectedItem.Value);
            DataSet ds = bll.getRegionbytype(type);
            // A code with no children clears ddl_addr3 and leaves one placeholder with value 0.
            // Otherwise DataBind replaces the items with the child rows.
            if (ds.Tables[0].Rows.Count == 0)
            {
                ddl_addr3.Items.Clear();
                ListItem li = new ListItem("无数据", "0");
                ddl_addr3.Items.Add(li);
            }
            else
            {
                ddl_addr3.DataSource = ds;
                ddl_addr3.DataTextField = "data_name";
                ddl_addr3.DataValueField = "data_code";
                ddl_addr3.DataBind();
            }
        }


    }

}

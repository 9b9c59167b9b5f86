/*
 * Code-behind for a dialog page that adds, edits or shows one en_info record of type 200405,
 * chosen by the query string. Number opens an existing record for editing, Number1 opens it
 * read-only, and neither means a new record. Page_Load fills the form on the first request. It
 * walks the record's region upward through getRegionbycode to fill three cascading region lists,
 * and ddl1_SelectedIndexChanged and ddl2_SelectedIndexChanged refill the lower lists from
 * getRegionbytype when a higher level changes. btn_reg_Click runs a duplicate count (Exeit or
 * Exeit1) and a name count (EXenname), then calls the DAL insert or update and reports the outcome
 * with startup scripts.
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
using Mis.DAL;
namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class Bnedichubangmotai : System.Web.UI.Page
    {
        /// <summary>
        /// Used here for the region lookups (getRegionbytype, getRegionbycode) and for the en_info
        /// insert and update.
        /// </summary>
        Speciesbreeding1 sp = new Speciesbreeding1();
        /// <summary>
        /// One connection per page instance, shared by the adapters and the three count helpers.
        /// Each helper opens and closes it around its own scalar query, and SqlDataAdapter.Fill
        /// opens and closes it itself when it finds it closed.
        /// </summary>
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls keep their values across postbacks through view state, so loading only on
            // the first request keeps a save or a list change from being overwritten by the stored
            // record.
            if (!IsPostBack)
            {

                Label3.Text = "添加帮厨人员";


                // 1001 is passed as the parent type, so ddl1 is filled with the top level only;
                // in add mode ddl2 and ddl3 follow its first item, else a loaded record fills them.
                DataSet ds1 = sp.getRegionbytype(1001);
                // Column 0 of each region row becomes the item value and column 1 the shown text.
                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    ListItem sx = new ListItem();
                    sx.Value = ds1.Tables[0].Rows[i][0].ToString();
                    sx.Text = ds1.Tables[0].Rows[i][1].ToString();
                    ddl1.Items.Add(sx);
                }
                if (Request["Number"] == null && Request["Number1"] == null) ddl1_SelectedIndexChanged(ddl1, e);

                if (Request["Number"] != null)
                {

                    Label3.Text = "修改帮厨人员";

                    // Convert.ToInt32 throws a FormatException for a non-numeric Number, so only
                    // an integer id reaches the query below.
                    int s = Convert.ToInt32(Request["Number"].ToString());

                    // The reads below go by column index, so the select order matters: 7 is
                    // region_id and 8 is stars. Filtering on en_type_id 200405 matches the type
                    // the insert in btn_reg_Click writes.
                    string que = "SELECT [en_name], [en_phone], [en_addr], [en_principal], [health_certificate], [en_id], [train_notes],region_id,stars FROM [en_info] WHERE ( [en_type_id] =200405 and [en_id]='" + s + "') ";
                    SqlDataAdapter da = new SqlDataAdapter(que, con);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    // Rows[0] assumes the id matched; with no row the indexer throws before any
                    // field is filled.
                    txt_enname.Text = ds.Tables[0].Rows[0][0].ToString();
                    txt_phone.Text = ds.Tables[0].Rows[0][1].ToString();
                    txt_addr.Text = ds.Tables[0].Rows[0][2].ToString();
                    txt_username.Text = ds.Tables[0].Rows[0][3].ToString();
                    // Setting a DropDownList's Text selects the item with that value and throws if
                    // none has it; the same holds for drpstars below.
                    DropDownList1.Text = ds.Tables[0].Rows[0][4].ToString();
                    txt_trainnotes.Text = ds.Tables[0].Rows[0][6].ToString();
                    drpstars.Text = ds.Tables[0].Rows[0][8].ToString();

                    // The region lists are rebuilt from the bottom up: getRegionbycode returns a
                    // region's own row, whose data_type is its parent code, and getRegionbytype
                    // returns a code's children. For region 120301 under 1203 under 12, ddl3 lists
                    // the children of 1203 with 120301 selected, ddl2 lists the children of 12
                    // with 1203 selected, and ddl1 selects 12.
                    DataSet ds2 = sp.getRegionbycode(Convert.ToInt32(ds.Tables[0].Rows[0][7].ToString()));
                    DataSet ds3 = sp.getRegionbytype(Convert.ToInt32(ds2.Tables[0].Rows[0]["data_type"]));
                    for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                    {
                        ListItem sx = new ListItem();
                        sx.Value = ds3.Tables[0].Rows[i][0].ToString();
                        sx.Text = ds3.Tables[0].Rows[i][1].ToString();
                        ddl3.Items.Add(sx);
                    }
                    // SelectedValue is set only after the items are added, because the value must
                    // match an existing item.
                    ddl3.SelectedValue = ds2.Tables[0].Rows[0]["data_code"].ToString();


                    DataSet ds4 = sp.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0]["data_type"]));
                    DataSet ds5 = sp.getRegionbytype(Convert.ToInt32(ds4.Tables[0].Rows[0]["data_type"]));
                    for (int i = 0; i < ds5.Tables[0].Rows.Count; i++)
                    {
                        ListItem sx = new ListItem();
                        sx.Value = ds5.Tables[0].Rows[i][0].ToString();
                        sx.Text = ds5.Tables[0].Rows[i][1].ToString();
                        ddl2.Items.Add(sx);
                    }
                    ddl2.SelectedValue = ds4.Tables[0].Rows[0]["data_code"].ToString();


                    DataSet ds6 = sp.getRegionbycode(Convert.ToInt32(ds4.Tables[0].Rows[0]["data_type"]));
                    // ddl1 already holds the top level from above, so only its selection is set,
                    // and the value must be among those items.
                    ddl1.SelectedValue = ds6.Tables[0].Rows[0]["data_code"].ToString();

                }
                // Number1 is checked separately from Number, so if both are present this read-only
                // block runs after the edit block and rebinds its lists.
                if(Request["Number1"]!=null)
                {
                    Label3.Text = "查看帮厨人员详情";

                    int s = Convert.ToInt32(Request["Number1"].ToString());

                    string que = "SELECT [en_name], [en_phone], [en_addr], [en_principal], [health_certificate], [en_id], [train_notes],region_id,stars FROM [en_info] WHERE ( [en_type_id] =200405 and [en_id]='" + s + "') ";
                    SqlDataAdapter da = new SqlDataAdapter(que, con);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    txt_enname.Text = ds.Tables[0].Rows[0][0].ToString();
                    txt_phone.Text = ds.Tables[0].Rows[0][1].ToString();
                    txt_addr.Text = ds.Tables[0].Rows[0][2].ToString();
                    txt_username.Text = ds.Tables[0].Rows[0][3].ToString();
                    DropDownList1.Text = ds.Tables[0].Rows[0][4].ToString();
                    txt_trainnotes.Text = ds.Tables[0].Rows[0][6].ToString();
                    drpstars.Text = ds.Tables[0].Rows[0][8].ToString();
                    // Unlike edit mode, each level is bound to the single row getRegionbycode
                    // returns, so every list holds only the record's own region at that level.
                    DataSet ds2 = sp.getRegionbycode(Convert.ToInt32(ds.Tables[0].Rows[0][7].ToString()));
                    ddl3.DataSource = ds2;
                    ddl3.DataTextField = "data_name";
                    ddl3.DataValueField = "data_code";
                    ddl3.DataBind();


                    DataSet ds4 = sp.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0]["data_type"]));
                    ddl2.DataSource = ds4;
                    ddl2.DataTextField = "data_name";
                    ddl2.DataValueField = "data_code";
                    ddl2.DataBind();


                    DataSet ds6 = sp.getRegionbycode(Convert.ToInt32(ds4.Tables[0].Rows[0]["data_type"]));
                    ddl1.DataSource = ds6;
                    ddl1.DataTextField = "data_name";
                    ddl1.DataValueField = "data_code";
                    ddl1.DataBind();

                    // All inputs are locked and both action buttons are hidden, leaving btn_return
                    // to close the dialog.
                    txt_username.ReadOnly = true;
                    txt_trainnotes.ReadOnly = true;
                    txt_phone.ReadOnly = true;
                    txt_addr.ReadOnly = true;
                    txt_enname.ReadOnly = true;
                    btn_reg.Visible = false;
                    Button2.Visible = false;
                    ddl1.Enabled = false;

                    ddl2.Enabled = false;
                    ddl3.Enabled = false;
                    drpstars.Enabled = false;
                    DropDownList1.Enabled = false;

                }

            }
            // Added on every request, postbacks included; when the client-side check() returns
            // false, the browser cancels the submit and btn_reg_Click never runs.
            btn_reg.Attributes.Add("onclick", "return check()");
        }

        /// <summary>
        /// The save path is chosen by Number again, not by any state from Page_Load: with Number
        /// the record is updated, otherwise a new one is inserted.
        /// </summary>
        protected void btn_reg_Click(object sender, EventArgs e)
        {

            if (Request["Number"] != null)
            {

                // Exeit1 looks for another record with the same contact, company, address, phone
                // and certificate.
                int ed = Exeit1(txt_username.Text, txt_addr.Text, txt_enname.Text, txt_phone.Text, DropDownList1.SelectedItem.Value);
                if (ed > 0)
                {
                    // This script and the success script share the empty key, but the branches
                    // exclude each other, so only one is emitted.
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('该人员已存在！');</script>");
                }
                else
                {
                    int s = EXenname(txt_enname.Text.Trim());

                    // The alert is only a warning. The update below still runs, and its own
                    // script, under another key, follows the warning.
                    if (s <= 0)
                    {
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "w", "<script>alert('你填的公司名称不存在！');</script>");
                    }
                    // The saved region is the ddl3 value, the lowest level, so ddl1 and ddl2 only
                    // steer which choices ddl3 offers.
                    int s1 = Convert.ToInt32(Request["Number"].ToString());

                    int add = sp.Updata_en_info(s1, txt_enname.Text, Convert.ToInt32(ddl3.SelectedItem.Value), txt_addr.Text.ToString().Trim(),
                         txt_username.Text.ToString().Trim(), txt_phone.Text, DropDownList1.SelectedItem.Value, txt_trainnotes.Text.ToString().Trim(), Convert.ToInt32(drpstars.SelectedItem.Value));
                    // A result of zero or less shows no message; a positive one closes the dialog
                    // and passes 1 back through window.returnValue.
                    if (add > 0)
                    {
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('修改成功！');window.close();window.returnValue=1</script>");
                    }

                }
            }
            else
            {
                // For a new record the duplicate test is looser than in edit mode: any en_info row
                // of any type with the same contact and address counts, and there is no own id to
                // exclude.
                int ed = Exeit(txt_username.Text.ToString().Trim(), txt_addr.Text.ToString().Trim());
                if (ed > 0)
                {
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('该人员已存在！');</script>");
                }
                else
                {

                    // If any of these fields is empty, nothing is saved and no message appears;
                    // phone and training notes may be empty.
                    if (txt_username.Text != "" && txt_addr.Text != "" && txt_enname.Text != ""
                        && DropDownList1.SelectedItem.Text != "")
                    {
                        int s = EXenname(txt_enname.Text.Trim());

                        if (s <= 0)
                        {
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "w", "<script>alert('你填的公司名称不存在！');</script>");
                        }

                        // The type is 200405, the same value Page_Load filters on, and the
                        // creation time is the server's local DateTime.Now.
                        int add = sp.Inserten_info(txt_enname.Text, 200405, Convert.ToInt32(ddl3.SelectedItem.Value), txt_addr.Text.ToString().Trim(),
                         txt_username.Text.ToString().Trim(), txt_phone.Text.ToString().Trim(), DropDownList1.SelectedItem.Value, txt_trainnotes.Text.ToString().Trim(), DateTime.Now, Convert.ToInt32(drpstars.SelectedItem.Value));
                        if (add > 0)
                        {

                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('添加成功！');window.close();window.returnValue=1</script>");
                        }
                    }
                }
            }




        }

        /// <summary>
        /// Counts en_info rows of any type whose en_name equals the name exactly; callers pass it
        /// trimmed and treat zero as an unknown name. A null name is sent as an empty string.
        /// </summary>
        public int EXenname(string name)
        {
            string sql = "SELECT count(*) FROM [en_info] WHERE ( en_name=@name) ";
            SqlCommand com = new SqlCommand(sql, con);
            com.Parameters.AddWithValue("@name", name ?? "");
            con.Open();
            int result = Convert.ToInt32(com.ExecuteScalar());
            con.Close();
            return result;
        }


        /// <summary>
        /// Counts rows matching both contact and address. Null arguments become empty strings, so
        /// every parameter carries a value.
        /// </summary>
        public int Exeit(string name, string address)
        {
            string sql = "SELECT count(*) FROM [en_info] WHERE ( [en_addr] =@address"
                + " And [en_principal]=@name) ";
            SqlCommand com = new SqlCommand(sql, con);
            com.Parameters.AddWithValue("@address", address ?? "");
            com.Parameters.AddWithValue("@name", name ?? "");
            con.Open();
            int result = Convert.ToInt32(com.ExecuteScalar());
            con.Close();
            return result;
        }

        public int Exeit1(string name, string address, string enname, string phone, string heathy)
        {
            string sql = "SELECT count(*) FROM [en_info] WHERE ( [en_addr] =@address"
                + " And [en_principal]=@name AND en_name=@enname AND en_phone=@phone" + " and health_certificate=@heathy and en_id<>@id) ";
            SqlCommand com = new SqlCommand(sql, con);
            com.Parameters.AddWithValue("@address", address ?? "");
            com.Parameters.AddWithValue("@name", name ?? "");
            com.Parameters.AddWithValue("@enname", enname ?? "");
            com.Parameters.AddWithValue("@phone", phone ?? "");
            com.Parameters.AddWithValue("@heathy", heathy ?? "");
            com.Parameters.AddWithValue("@id", Convert.ToInt32(Request["Number"]));
            con.Open();
            int result = Convert.ToInt32(com.ExecuteScalar());
            con.Close();
            return result;
        }

        protected void btn_return_Click(object sender, EventArgs e)
        {

            // ClientScript ignores a second registration with the same type and key. In view mode
            // only this script, which closes without setting returnValue, is emitted; in add or
            // edit mode the line below closes and sets returnValue to 1.
            if (Request["Number1"] != null)
            {
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>window.close();</script>");
            }
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>window.close();window.returnValue=1</script>");
            
        }

        /// <summary>
        /// Refills ddl2 with the children of the ddl1 selection and ddl3 with the children of
        /// ddl2's first item. With no children, both lower lists get the same placeholder item,
        /// whose value "j" is not numeric.
        /// </summary>
        protected void ddl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            int id = Convert.ToInt32(ddl1.SelectedItem.Value);


            DataSet ds = sp.getRegionbytype(id);

            if (ds.Tables[0].Rows.Count == 0)
            {
                ddl2.Items.Clear();
                ddl3.Items.Clear();
                ListItem sx = new ListItem("无数据", "j");
                ddl2.Items.Add(sx);
                ddl3.Items.Add(sx);
            }
            else
            {
                ddl2.DataSource = ds;
                ddl2.DataTextField = "data_name";
                ddl2.DataValueField = "data_code";
                ddl2.DataBind();

                if (ddl2.Items != null)
                {
                    // ddl2 was just bound to a non-empty set, and DataBind leaves its first item
                    // selected, so this is that item's code.
                    int id1 = Convert.ToInt32(ddl2.SelectedItem.Value);

                    DataSet ds2 = sp.getRegionbytype(id1);

                    if (ds2.Tables[0].Rows.Count == 0)
                    {
                        ddl3.Items.Clear();
                        ListItem sx = new ListItem("无数据", "g");
                        ddl3.Items.Add(sx);
                    }
                    else
                    {
                        ddl3.DataSource = ds2;
                        ddl3.DataTextField = "data_name";
                        ddl3.DataValueField = "data_code";
                        ddl3.DataBind();
                    }
                }

            }




        }
        protected void ddl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddl2.SelectedItem.Value == "")
            {

                ListItem sx = new ListItem("无数据", "j");


                ddl3.Items.Add(sx);
            }

            // ddl3 is rebuilt from the children of the ddl2 selection; with none it holds one
            // placeholder whose value is "0".
            int id1 = Convert.ToInt32(ddl2.SelectedItem.Value);

            DataSet ds2 = sp.getRegionbytype(id1);

            if (ds2.Tables[0].Rows.Count == 0)
            {
                ddl3.Items.Clear();
                ListItem sx = new ListItem("无数据", "0");
                ddl3.Items.Add(sx);
            }


            else
            {
                ddl3.DataSource = ds2;
                ddl3.DataTextField = "data_name";
                ddl3.DataValueField = "data_code";
                ddl3.DataBind();
            }
        }
    }
}

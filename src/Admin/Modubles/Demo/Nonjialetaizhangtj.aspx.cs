/*
 * Drives one form that adds, edits or shows a record in en_info with en_type_id 200406. The mode
 * comes from the query string: no key means add, number means edit, and number1 means a read-only
 * view. Its three region lists form a cascade in which a region's data_type holds its parent's
 * code, so getRegionbytype(parent) lists the children and getRegionbycode(child) leads one level
 * up. Page_Load fills the lists and fields once, the change handlers refill lower lists on
 * postback, and btn_reg_Click checks for duplicates with EXenname or Exeit1 before sp inserts or
 * updates. A success script closes the window with returnValue 1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class Nonjialetaizhangtj : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access object for the region lookups and for the en_info insert and update; a new
        /// one is made with each page instance.
        /// </summary>
        Mis.DAL.NonJiaLetaizhang sp = new Mis.DAL.NonJiaLetaizhang();
        /// <summary>
        /// Shared by the edit and view queries and by EXenname and Exeit1; the adapters open and
        /// close it themselves when it is closed, while the count methods open and close it around
        /// each ExecuteScalar.
        /// </summary>
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs on first load only; on postback the lists and fields keep
            // their state from view state, so refilling them here would overwrite what the user
            // chose.
            if (!IsPostBack)
            {
                //添加：市，区
                Labelt.Text = "添加农家乐信息";
                // 1001 is the region type whose children fill the top list, DropDownList1. In add
                // mode the lower lists are filled for its first entry; an edit or view fills them itself.
                DataSet cityID = sp.getRegionbytype(1001);
                for (int i = 0; i < cityID.Tables[0].Rows.Count; i++)
                {
                    ListItem li1 = new ListItem();
                    // Column 0 of a region row is its code and column 1 its name, so the item
                    // value is the code that later feeds getRegionbytype and the saved region_id.
                    li1.Value = cityID.Tables[0].Rows[i][0].ToString();
                    li1.Text = cityID.Tables[0].Rows[i][1].ToString();
                    this.DropDownList1.Items.Add(li1);
                }
                if (Request["number"] == null && Request["number1"] == null) DropDownList1_SelectedIndexChanged(sender, e);
                //修改
                if (Request["number"] != null)
                {
                    Labelt.Text = "修改农家乐信息";
                    // Convert.ToInt32 throws on a non-numeric number value, and an id with no
                    // matching row throws at Rows[0] below.
                    int en_id = Convert.ToInt32(Request["number"].ToString());
                    // The column order of this SELECT fixes the indexes read below: 0 name, 1
                    // phone, 2 address, 3 principal, 4 remarks, 5 stars, 6 license number, 7
                    // region id, 8 archive date.
                    string upen = "SELECT [en_name], [en_phone], [en_addr], [en_principal], [remarks],[stars],[license_number],[region_id],[archive_date]  FROM [en_info] WHERE ( [en_type_id] =200406 and [en_id]=@en_id) ";
                    SqlDataAdapter upen1 = new SqlDataAdapter(upen, con);
                    upen1.SelectCommand.Parameters.AddWithValue("@en_id", en_id);
                    DataSet dsupen = new DataSet();
                    upen1.Fill(dsupen); //调用适配器的fill方法将查询结果添加dateset
                    this.txt_en_name.Text = dsupen.Tables[0].Rows[0][0].ToString();
                    this.txt_addr.Text = dsupen.Tables[0].Rows[0][2].ToString();
                    this.txt_principal.Text = dsupen.Tables[0].Rows[0][3].ToString();
                    this.Tex_phone.Text = dsupen.Tables[0].Rows[0][1].ToString();
                    this.txt_number.Text = dsupen.Tables[0].Rows[0][6].ToString();
                    this.txt_remarks.Text = dsupen.Tables[0].Rows[0][4].ToString();
                    // Setting Text selects the star item whose value equals the stored stars
                    // column.
                    this.DropDownList4.Text = dsupen.Tables[0].Rows[0][5].ToString();
                    this.TextBox1.Text = dsupen.Tables[0].Rows[0][8].ToString();

                    // Walks up from the stored region: its row's data_type is the parent code, and
                    // the parent's children are the siblings shown in DropDownList3. For example,
                    // a region 30105 whose data_type is 301 fills DropDownList3 with every child
                    // of 301 and selects 30105.
                    DataSet dataregion = sp.getRegionbycode(Convert.ToInt32(dsupen.Tables[0].Rows[0][7].ToString()));
                    DataSet regiontype = sp.getRegionbytype(Convert.ToInt32(dataregion.Tables[0].Rows[0]["data_type"]));
                    for (int i = 0; i < regiontype.Tables[0].Rows.Count; i++)
                    {
                        ListItem li1 = new ListItem();
                        li1.Value = regiontype.Tables[0].Rows[i][0].ToString();
                        li1.Text = regiontype.Tables[0].Rows[i][1].ToString();
                        this.DropDownList3.Items.Add(li1);
                    }
                    DropDownList3.SelectedValue = dataregion.Tables[0].Rows[0]["data_code"].ToString();
                    // One level up, the parent's row gives the grandparent code, whose children
                    // fill DropDownList2 with the parent selected; continuing the example, 301
                    // with data_type 3 lists the children of 3 and selects 301.
                    DataSet dataregionType1 = sp.getRegionbycode(Convert.ToInt32(dataregion.Tables[0].Rows[0]["data_type"]));
                    DataSet regiontype2 = sp.getRegionbytype(Convert.ToInt32(dataregionType1.Tables[0].Rows[0]["data_type"]));
                    for (int i = 0; i < regiontype2.Tables[0].Rows.Count; i++)
                    {
                        ListItem li1 = new ListItem();
                        li1.Value = regiontype2.Tables[0].Rows[i][0].ToString();
                        li1.Text = regiontype2.Tables[0].Rows[i][1].ToString();
                        this.DropDownList2.Items.Add(li1);
                    }
                    DropDownList2.SelectedValue = dataregionType1.Tables[0].Rows[0]["data_code"].ToString();
                    DataSet dataregionType2 = sp.getRegionbycode(Convert.ToInt32(dataregionType1.Tables[0].Rows[0]["data_type"]));
                    DataSet regiontype3 = sp.getRegionbytype(Convert.ToInt32(dataregionType2.Tables[0].Rows[0]["data_type"]));
                    for (int i = 0; i < regiontype3.Tables[0].Rows.Count; i++)
                    {
                        ListItem li1 = new ListItem();
                        li1.Value = regiontype3.Tables[0].Rows[i][0].ToString();
                        li1.Text = regiontype3.Tables[0].Rows[i][1].ToString();
                    }
                    // DropDownList1 already holds the children of 1001 from the first loop, so
                    // only the top-level code found two steps up is selected here; it must be one
                    // of those items or the SelectedValue setter throws.
                    DropDownList1.SelectedValue = dataregionType2.Tables[0].Rows[0]["data_code"].ToString();
                }
                if (Request["number1"] != null)
                {
                    Labelt.Text = "查看农家乐信息";
                    int en_id = Convert.ToInt32(Request["number1"].ToString());
                    string upen = "SELECT [en_name], [en_phone], [en_addr], [en_principal], [remarks],[stars],[license_number],[region_id],[archive_date]  FROM [en_info] WHERE ( [en_type_id] =200406 and [en_id]=@en_id) ";
                    SqlDataAdapter upen1 = new SqlDataAdapter(upen, con);
                    upen1.SelectCommand.Parameters.AddWithValue("@en_id", en_id);
                    DataSet dsupen = new DataSet();
                    upen1.Fill(dsupen); //调用适配器的fill方法将查询结果添加dateset
                    this.DropDownList4.Text = dsupen.Tables[0].Rows[0][5].ToString();
                    this.txt_en_name.Text = dsupen.Tables[0].Rows[0][0].ToString();
                    this.txt_addr.Text = dsupen.Tables[0].Rows[0][2].ToString();
                    this.txt_principal.Text = dsupen.Tables[0].Rows[0][3].ToString();
                    this.Tex_phone.Text = dsupen.Tables[0].Rows[0][1].ToString();
                    this.txt_number.Text = dsupen.Tables[0].Rows[0][6].ToString();
                    this.txt_remarks.Text = dsupen.Tables[0].Rows[0][4].ToString();
                    this.TextBox1.Text = dsupen.Tables[0].Rows[0][8].ToString();

                    // In view mode each list is bound to the single row of its own region instead
                    // of to its siblings, so each shows just the stored name; the chain upward
                    // follows data_type as in edit mode.
                    DataSet dataregion = sp.getRegionbycode(Convert.ToInt32(dsupen.Tables[0].Rows[0][7].ToString()));
                    DropDownList3.DataSource = dataregion;
                    DropDownList3.DataTextField = "data_name";
                    DropDownList3.DataValueField = "data_code";
                    DropDownList3.DataBind();
                    DataSet dataregionType1 = sp.getRegionbycode(Convert.ToInt32(dataregion.Tables[0].Rows[0]["data_type"]));
                    DropDownList2.DataSource = dataregionType1;
                    DropDownList2.DataTextField = "data_name";
                    DropDownList2.DataValueField = "data_code";
                    DropDownList2.DataBind();
                    DataSet dataregionType2 = sp.getRegionbycode(Convert.ToInt32(dataregionType1.Tables[0].Rows[0]["data_type"]));
                    DropDownList1.DataSource = dataregionType2;
                    DropDownList1.DataTextField = "data_name";
                    DropDownList1.DataValueField = "data_code";
                    DropDownList1.DataBind();
                    // View mode locks every input and hides the save button, leaving only the
                    // return button active.
                    txt_en_name.ReadOnly = true; ;
                    txt_principal.ReadOnly = true; ;
                    txt_number.ReadOnly = true; ;
                    txt_remarks.ReadOnly = true; ;
                    TextBox1.ReadOnly = true; ;
                    Tex_phone.ReadOnly = true; ;
                    txt_addr.ReadOnly = true; ;
                    btn_reg.Visible = false;
                    DropDownList1.Enabled = false;
                    DropDownList2.Enabled = false;
                    DropDownList3.Enabled = false;
                    DropDownList4.Enabled = false;

                }
            }

        }
        /// <summary>
        /// Runs on the save button for both add and edit; the number query key, still present on
        /// postback, picks the branch.
        /// </summary>
        protected void btn_reg_Click(object sender, EventArgs e)
        {
            int en_id;
            int exeitname;
            int upen1;
            int insert1;
            // This is the placeholder text the cascade puts in DropDownList3 when a city or
            // district has no children; its value is not numeric, so the save stops here before
            // Convert.ToInt32 would meet it.
            if (DropDownList3.SelectedItem.Text == "无数据")
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('请选择地区！');</script>");
                return;
            }
            if (Request["number"] != null)//修改单位
            {
                // Exeit1 takes (principal, address, enterprise name, phone).
                exeitname = Exeit1(txt_principal.Text, txt_addr.Text, txt_en_name.Text, Tex_phone.Text);
                if (exeitname > 0)
                {
                    // The update is refused when another row matching all four fields already exists.
                    Response.Write("<script>alert('该人员已存在！');</script>");
                }
                else
                {
                    // The record id is read from the query string again, not from a field on the
                    // form.
                    en_id = Convert.ToInt32(Request["number"].ToString());
                    // The address box was loaded with the stored address, region names included, so
                    // it is saved as typed. The lowest list's value is stored as the region.
                    upen1 = sp.Updata_en_info(en_id, txt_en_name.Text, Convert.ToInt32(DropDownList3.SelectedItem.Value), txt_addr.Text.ToString().Trim(), txt_principal.Text, Tex_phone.Text, Convert.ToInt32(DropDownList4.SelectedItem.Value), Convert.ToDateTime(TextBox1.Text), txt_number.Text, txt_remarks.Text);
                    // A zero row count leaves the window open with no message.
                    if (upen1 > 0)
                    {
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('修改成功！');window.close();window.returnValue=1</script>");
                    }

                }
            }
            else
            {
                // The name is checked against the stored unit names.
                exeitname = EXenname(txt_en_name.Text);
                // EXenname counts over all of en_info, not only type 200406, so a name used by a
                // record of any type also blocks the add.
                if (exeitname > 0)
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('该名称已存在！');</script>");
                }
                else
                {
                    // With an empty address or name nothing is inserted and no message is shown.
                    if (txt_addr.Text != "" && txt_en_name.Text != "")
                    {
                        // The stored address is the three selected region names followed by the
                        // typed address, so names A, B and C with 12 Road give ABC12 Road. Unlike
                        // Updata_en_info, this call takes the archive date before the stars, and
                        // an empty or unparsable date box throws from Convert.ToDateTime.
                        insert1 = sp.Inserten_info(txt_en_name.Text.ToString().Trim(), 200406, Convert.ToInt32(DropDownList3.SelectedItem.Value), DropDownList1.SelectedItem.Text + DropDownList2.SelectedItem.Text + DropDownList3.SelectedItem.Text + txt_addr.Text.Trim(), txt_principal.Text.Trim(), Tex_phone.Text, Convert.ToDateTime(TextBox1.Text), Convert.ToInt32(DropDownList4.SelectedItem.Value), txt_number.Text, txt_remarks.Text.Trim());
                        if (insert1 > 0)
                        {
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('添加成功！');window.close();window.returnValue=1</script>");
                        }
                    }

                }
            }

        }
        /// <summary>
        /// Returns how many en_info rows carry exactly this name, comparing a null name as an empty
        /// string, with the shared connection opened and closed around the scalar query.
        /// </summary>
        public int EXenname(string name)
        {
            string ssql = "SELECT count(*) FROM [en_info] WHERE ( en_name=@en_name) ";
            SqlCommand com = new SqlCommand(ssql, con);
            com.Parameters.AddWithValue("@en_name", name ?? "");
            con.Open();
            int count;
            count = Convert.ToInt32(com.ExecuteScalar());
            con.Close();
            return count;

        }
        public int Exeit(string name, string address)
        {
            string ssql = "SELECT count(*) FROM [en_info] WHERE ( [en_addr] =@en_addr And [en_principal]=@en_principal) ";
            SqlCommand com = new SqlCommand(ssql, con);
            com.Parameters.AddWithValue("@en_addr", address ?? "");
            com.Parameters.AddWithValue("@en_principal", name ?? "");
            con.Open();
            int count;
            count = Convert.ToInt32(com.ExecuteScalar());
            con.Close();
            return count;

        }
        /// <summary>
        /// Counts rows that match all four values and whose en_id differs from the one in the
        /// number query key, so the record being edited does not count against itself. Without that
        /// key Convert.ToInt32 gives 0, and only en_id 0 is excluded.
        /// </summary>
        public int Exeit1(string name, string address, string enname, string phone)
        {
            string ssql = "SELECT count(*) FROM [en_info] WHERE ( [en_addr] =@en_addr And [en_principal]=@en_principal AND [en_name]=@en_name AND en_phone=@en_phone AND en_id<>@en_id) ";
            SqlCommand com = new SqlCommand(ssql, con);
            com.Parameters.AddWithValue("@en_addr", address ?? "");
            com.Parameters.AddWithValue("@en_principal", name ?? "");
            com.Parameters.AddWithValue("@en_name", enname ?? "");
            com.Parameters.AddWithValue("@en_phone", phone ?? "");
            com.Parameters.AddWithValue("@en_id", Convert.ToInt32(Request["number"]));
            con.Open();
            int count;
            count = Convert.ToInt32(com.ExecuteScalar());
            con.Close();
            return count;

        }
        /// <summary>
        /// In view mode the window just closes; in add or edit mode it also sets returnValue to 1,
        /// as a successful save does.
        /// </summary>
        protected void btn_return_Click(object sender, EventArgs e)
        {
            if (Request["number1"] != null)
            {
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>window.close();</script>");
            }
            else
            {
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>window.close();window.returnValue=1</script>");

            }
        }
        protected void DropDownList2_SelectedIndexChanged1(object sender, EventArgs e)
        {

        }
        protected void DropDownList1_SelectedIndexChanged1(object sender, EventArgs e)
        {

        }
        //市级联动
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on a city change and, with the page's own arguments, from Page_Load in add
            // mode; both lower lists are rebuilt from the selected city.
            int type = Convert.ToInt32(DropDownList1.SelectedItem.Value);

            DataSet data = sp.getRegionbytype(type);
            // With no districts, both lower lists get a single "无数据" placeholder, and saving is
            // refused until a region with villages is chosen.
            if (data.Tables[0].Rows.Count == 0)
            {
                DropDownList2.Items.Clear();
                DropDownList3.Items.Clear();
                // One ListItem instance is added to both lists; the save check looks at its text,
                // not its value.
                ListItem li = new ListItem("无数据", "j");
                DropDownList2.Items.Add(li);
                DropDownList3.Items.Add(li);
            }
            else
            {
                DropDownList2.DataSource = data;
                DropDownList2.DataTextField = "data_name";
                DropDownList2.DataValueField = "data_code";
                DropDownList2.DataBind();
                if (DropDownList2.Items == null)
                {
                    return;
                }
                // After DataBind the first district is selected, so the villages shown are those
                // of that first district.
                int type2 = Convert.ToInt32(DropDownList2.SelectedItem.Value);
                DataSet data2 = sp.getRegionbytype(type2);
                if (data2.Tables[0].Rows.Count == 0)
                {
                    DropDownList3.Items.Clear();
                    ListItem li = new ListItem("无数据", "g");
                    DropDownList3.Items.Add(li);
                }
                else
                {
                    DropDownList3.DataSource = data2;
                    DropDownList3.DataTextField = "data_name";
                    DropDownList3.DataValueField = "data_code";
                    DropDownList3.DataBind();
                }
            }
        }
        /// <summary>
        /// Refills only DropDownList3 with the children of the selected district and leaves the
        /// city list as it is.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropDownList2.SelectedItem.Value == "")
            {
                ListItem li = new ListItem("无数据", "j");
                DropDownList3.Items.Add(li);
            }
            int type = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet data = sp.getRegionbytype(type);
            if (data.Tables[0].Rows.Count == 0)
            {
                DropDownList3.Items.Clear();
                // The placeholder text is the one btn_reg_Click refuses, whatever its value.
                ListItem li = new ListItem("无数据", "0");
                DropDownList3.Items.Add(li);
            }
            else
            {
                DropDownList3.DataSource = data;
                DropDownList3.DataTextField = "data_name";
                DropDownList3.DataValueField = "data_code";
                DropDownList3.DataBind();
            }
        }

    }
}

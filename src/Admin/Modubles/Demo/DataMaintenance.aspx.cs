/*
 * Edits data_map as a category tree in which each row's data_type holds its parent's code and
 * top-level rows have data_type 0. Choosing a top-level entry rebuilds TreeView1 through recursive
 * BindTwo calls. Selecting a node copies its code, name and parent code into TextBox1–3 and into
 * the session values te and tName. Button3 updates that row, Button1 followed by Button4 inserts a
 * child under it, and Button2 deletes it with its descendants through delete and deleteTwo.
 * Updates and deletes run only after a fresh node selection clears the session flag. Each write
 * rebuilds the tree by calling DropDownList1_SelectedIndexChanged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class DataMaintenance : System.Web.UI.Page
    {
        /// <summary>
        /// One connection serves every query of the request. SqlDataAdapter.Fill opens and closes
        /// it on its own when it is closed, but the SqlCommand calls need the explicit Open and
        /// Close pairs used below.
        /// </summary>
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
        /// <summary>
        /// Kept in session so it survives postbacks, and it reads true when unset.
        /// TreeView1_SelectedNodeChanged sets it to false. Button3_Click and Button2_Click1 act
        /// only while it is false and then set it back to true, so each update or delete needs a
        /// new node selection.
        /// </summary>
        public static bool flag { get { return HttpContext.Current.Session["DataMaintenance.flag"] as bool? ?? true; } set { HttpContext.Current.Session["DataMaintenance.flag"] = value; } }
        /// <summary>
        /// Code of the node last selected. Button3 uses it as the key of the row to update, Button1
        /// uses it as the parent code of a new row, and the duplicate checks use it to ignore the
        /// node's own code.
        /// </summary>
        public static string te { get { return HttpContext.Current.Session["DataMaintenance.te"] as string; } set { HttpContext.Current.Session["DataMaintenance.te"] = value; } }
        /// <summary>
        /// Name of the node last selected. Add mode shows it as the parent name, and Button4_Click
        /// and btnHidden1_ServerClick compare against it.
        /// </summary>
        public static string tName { get { return HttpContext.Current.Session["DataMaintenance.tName"] as string; } set { HttpContext.Current.Session["DataMaintenance.tName"] = value; } }
        /// <summary>
        /// Unlike the three session properties above, this is a plain static field, so one value is
        /// shared by all sessions in the application. Only TreeView1_SelectedNodeChanged writes it.
        /// </summary>
        public static string txttype;
        /// <summary>
        /// Cursor for the recursive delete. A value of 0 means a new deletion starts, and a
        /// positive value is the code whose children are processed next. A new page instance serves
        /// each request, so it starts at 0.
        /// </summary>
        private int data = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.MaintainScrollPositionOnPostBack = true;
            // View state keeps the dropdown items across postbacks, so they are loaded from the
            // database only on the first request.
            if (!IsPostBack)
            {
                Page.MaintainScrollPositionOnPostBack = true;
                // Rows with data_type 0 are the top-level categories offered in the dropdown.
                SqlDataAdapter sda = new SqlDataAdapter("Select * from data_map where data_type=0", con);
                DataSet ds = new DataSet();
                sda.Fill(ds, "test");
                this.DropDownList1.DataSource = ds.Tables["test"];
                this.DropDownList1.DataTextField = "data_name";
                this.DropDownList1.DataValueField = "data_code";
                this.DropDownList1.DataBind();
                ListItem varList = new System.Web.UI.WebControls.ListItem();
                varList.Text = "--请选择--";
                varList.Value = "-1";
                // Placeholder at index 0 with value -1, which DropDownList1_SelectedIndexChanged
                // treats as no category, leaving the tree empty.
                this.DropDownList1.Items.Insert(0, varList);
                sda.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the tree for the chosen top category and resets the form to browsing mode.
        /// Other handlers call it with null arguments as a refresh after writes, and that refresh
        /// also drops the tree selection.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeView1.Nodes.Clear();
            // Codes must be integers, because int.Parse throws on any other value.
            int value = int.Parse(DropDownList1.SelectedValue);
            if (value!=-1)
            {
                TreeNode Tn = new TreeNode();
                Tn.Text = DropDownList1.SelectedItem.Text;
                Tn.Value = DropDownList1.SelectedValue;
                TreeView1.Nodes.Add(Tn);
                BindTwo(value, Tn);
                // Nodes[0] is the root just added, since the collection was cleared above.
                TreeView1.Nodes[0].ExpandAll();
                TreeView1.ShowLines = true;
            }
            this.TextBox1.Text = "";
            this.TextBox2.Text = "";
            this.TextBox3.Text = "";
            this.TextBox3.ReadOnly = false;
            Button4.Visible = false;
            Button3.Visible = true;
            Button2.Visible = true;
            Button1.Visible = true;
            TextBox4.Visible = false;

        }
        /// <summary>
        /// Adds each row whose data_type equals id as a child of Tn, then recurses into that child
        /// depth-first, running one query per node. The codes must form a tree: a row whose
        /// data_type leads back to itself or to an ancestor would keep the recursion going.
        /// Example: root 10 with rows (1001, type 10) and (100101, type 1001) yields 10 → 1001 →
        /// 100101.
        /// </summary>
        protected void BindTwo(int id, TreeNode Tn)
        {
            string sqlStr = "select * from data_map where data_type=" + id;
            SqlDataAdapter sda = new SqlDataAdapter(sqlStr, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                TreeNode node = new TreeNode();
                node.Text = ds.Tables[0].Rows[i]["data_name"].ToString();
                node.Value = ds.Tables[0].Rows[i]["data_code"].ToString();
                Tn.ChildNodes.Add(node);
                BindTwo(int.Parse(node.Value), node);
            }
        }

        /// <summary>
        /// Loads the selected node's row by code into the text boxes and session state, and clears
        /// flag so one update or delete can follow. Codes are expected to be unique, so the loop
        /// normally runs once; with duplicates the last row wins.
        /// </summary>
        protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
        {
            flag = false;
            TreeView1.SelectedNodeStyle.ForeColor = System.Drawing.Color.LightSkyBlue;
            string sqlStr = "select * from data_map where data_code=@code";
            SqlDataAdapter sda = new SqlDataAdapter(sqlStr, con);
            sda.SelectCommand.Parameters.AddWithValue("@code", TreeView1.SelectedNode.Value);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                this.TextBox1.Text = ds.Tables[0].Rows[i]["data_code"].ToString();
                te = ds.Tables[0].Rows[i]["data_code"].ToString();
                this.TextBox2.Text = ds.Tables[0].Rows[i]["data_name"].ToString();
                tName = ds.Tables[0].Rows[i]["data_name"].ToString();
                this.TextBox3.Text = ds.Tables[0].Rows[i]["data_type"].ToString();
                txttype = ds.Tables[0].Rows[i]["data_type"].ToString();
                Button4.Visible = false;
                Button3.Visible = true;
                Button2.Visible = true;
                Button1.Visible = true;
                TextBox4.Visible = false;
            }
            // Button2's confirm text depends on whether the node has children, because deleting a
            // parent also removes its whole subtree.
            if (TreeView1.SelectedNode.ChildNodes.Count == 0)
            {

                Button2.Attributes.Add("onclick ", "return confirm( '确认要删除吗？');");
            }
            else
            {

                Button2.Attributes.Add("onclick ", "return confirm( '存在子节点，是否删除？');");
            }
        }
        //修改
        protected void Button3_Click(object sender, EventArgs e)
        {
            // With no tree loaded the boxes are cleared, and execution still continues to the
            // selection check below.
            if (this.TreeView1.Nodes.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请先选择类别!')", true);
                this.TextBox1.Text = "";
                this.TextBox2.Text = "";
                this.TextBox3.Text = "";

            }
            if (this.TreeView1.SelectedNode != null)
            {
                // Acts only after a fresh node selection. When flag is already true the click does
                // nothing and shows no message.
                if (flag == false)
                {

                    if (this.TextBox1.Text != "" && this.TextBox2.Text != "" && this.TextBox3.Text != "")
                    {
                        // A changed code must not match an existing row. The connection opened for
                        // this check stays open and is reused by the update in the else branch,
                        // and the single Close at the end of the method covers both paths.
                        if (te != this.TextBox1.Text)
                        {
                            SqlCommand cc = new SqlCommand("select count(*) from data_map where data_code=@code", con);
                            cc.Parameters.AddWithValue("@code", this.TextBox1.Text);
                            con.Open();
                            int i = (int)cc.ExecuteScalar();
                            if (i > 0)
                            {
                                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('编码重复，请重新输入！');", true);
                                // Puts back the stored code so the next attempt starts from the
                                // row's current key.
                                this.TextBox1.Text = te;
                            }
                            else
                            {
                                // Matches on the old code held in te, so the row is re-keyed and
                                // renamed in one statement. Example: with te 1001 and TextBox1
                                // 1005, the row keyed 1001 becomes 1005.
                                SqlCommand com = new SqlCommand("update data_map set data_code=@code,data_name=@name,data_type=@type where data_code=@oldCode", con);
                                com.Parameters.AddWithValue("@code", this.TextBox1.Text);
                                com.Parameters.AddWithValue("@name", this.TextBox2.Text);
                                com.Parameters.AddWithValue("@type", this.TextBox3.Text);
                                com.Parameters.AddWithValue("@oldCode", te ?? "");
                                int c = com.ExecuteNonQuery();
                                if (c > 0)
                                {
                                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('修改成功');", true);
                                    DropDownList1_SelectedIndexChanged(null, null);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('修改失败');", true);

                                    DropDownList1_SelectedIndexChanged(null, null);
                                }
                            }
                        }
                        else
                        {
                            // The code is unchanged, so no duplicate check is needed and the
                            // connection is opened here instead.
                            SqlCommand com = new SqlCommand("update data_map set data_code=@code,data_name=@name,data_type=@type where data_code=@oldCode", con);
                            com.Parameters.AddWithValue("@code", this.TextBox1.Text);
                            com.Parameters.AddWithValue("@name", this.TextBox2.Text);
                            com.Parameters.AddWithValue("@type", this.TextBox3.Text);
                            com.Parameters.AddWithValue("@oldCode", te ?? "");
                            con.Open();
                            int c = com.ExecuteNonQuery();
                            if (c > 0)
                            {
                                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('修改成功');", true);
                                DropDownList1_SelectedIndexChanged(null, null);
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('修改失败');", true);

                                DropDownList1_SelectedIndexChanged(null, null);
                            }
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('修改内容中不能为空!')", true);
                    }
                    // Set after any attempt, successful or not, so another update needs a new
                    // selection.
                    flag = true;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请选择需要修改的节点!')", true);
                this.TextBox1.Text = "";
                this.TextBox2.Text = "";
                this.TextBox3.Text = "";
                this.TextBox3.ReadOnly = false;

            }
            // Closes whichever Open ran above. Closing an already closed SqlConnection has no
            // effect.
            con.Close();
        }
        //保存
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Saves the row prepared by Button1_Click. TextBox3 holds the parent code te, and
            // TextBox1 and TextBox2 hold the new code and name.
            if (this.TextBox1.Text != "" && this.TextBox2.Text != "" && this.TextBox3.Text != "")
            {
                // In add mode TextBox3 equals te, so this case also fails the te != TextBox1 test
                // below and nothing is inserted.
                if (this.TextBox3.Text == this.TextBox1.Text)
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('编号与类别相同，请重新输入!')", true);

                }
                if (te == this.TextBox1.Text && tName == this.TextBox2.Text)
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('已存在数据！')", true);
                }
                // Inserts only when both the code and the name differ from the selected parent's.
                // Example: with parent 1001/'A', input 100101/'B' inserts the child, while input
                // 100101/'A' inserts nothing and shows no message.
                if (te != this.TextBox1.Text && tName != this.TextBox2.Text)
                {
                    string sqlstr = "Insert into data_map(data_code,data_name,data_type) values(@code,@name,@type)";
                    SqlCommand sqlcom = new SqlCommand(sqlstr, con);
                    sqlcom.Parameters.AddWithValue("@code", TextBox1.Text);
                    sqlcom.Parameters.AddWithValue("@name", TextBox2.Text);
                    sqlcom.Parameters.AddWithValue("@type", TextBox3.Text);
                    con.Open();
                    int result = sqlcom.ExecuteNonQuery();
                    con.Close();
                    if (result > 0)
                    {
                        ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('添加成功!')", true);
                        DropDownList1_SelectedIndexChanged(null, null);
                        Button4.Visible = false;
                        Button3.Visible = true;
                        Button2.Visible = true;
                        Button1.Visible = true;
                        TextBox4.Visible = false;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('添加失败!')", true);

                        DropDownList1_SelectedIndexChanged(null, null);
                    }
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('保存内容中不能为空!')", true);

            }
        }
        //验证编码重复过程
        protected void btnHidden_ServerClick(object sender, EventArgs e)
        {
            // Reports when TextBox1's code is already in use. A match equal to te is the selected
            // node's own code and is not reported. The check only shows a message and blocks
            // nothing.
            SqlCommand cc = new SqlCommand("select count(*) from data_map where data_code=@code", con);
            cc.Parameters.AddWithValue("@code", this.TextBox1.Text);
            con.Open();
            int i = (int)cc.ExecuteScalar();
            con.Close();
            if (i > 0)
            {
                if (te != this.TextBox1.Text)
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('已存在此编码，请重新修改');", true);

                }
            }

        }
        //验证名称
        protected void btnHidden1_ServerClick(object sender, EventArgs e)
        {
            // Same check as btnHidden_ServerClick, applied to TextBox2 against data_name and
            // ignoring the selected node's own name tName.
            SqlCommand cc = new SqlCommand("select count(*) from data_map where data_name=@name", con);
            cc.Parameters.AddWithValue("@name", this.TextBox2.Text);
            con.Open();
            int i = (int)cc.ExecuteScalar();
            con.Close();
            if (i > 0)
            {
                if (tName != this.TextBox2.Text)
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('已存在此名称，请重新修改');", true);

                }
            }
        }

        //全部删除
        protected void Button2_Click1(object sender, EventArgs e)
        {
            // Deleting requires the boxes that a node selection fills.
            if (this.TextBox1.Text != "" && this.TextBox2.Text != "" && this.TextBox3.Text != "")
            {
                if (this.TreeView1.Nodes.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请选择需要删除的类别!')", true);

                    this.TextBox1.Text = "";
                    this.TextBox2.Text = "";
                    this.TextBox3.Text = "";

                }
                if (this.TreeView1.SelectedNode != null)
                {
                    // A false flag means a node was selected since the last update or delete.
                    if (flag == false)
                    {
                        if (this.TreeView1.SelectedNode.ChildNodes.Count == 0)//无子节点
                        {
                            ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", " <script language='javascript' >if(Confirm('是否删除?'))true;else false; </script>", true);
                            SqlCommand com = new SqlCommand("delete data_map where data_code=@code", con);
                            com.Parameters.AddWithValue("@code", TreeView1.SelectedNode.Value);
                            con.Open();
                            com.ExecuteNonQuery();
                            con.Close();
                            DropDownList1_SelectedIndexChanged(null, null);
                        }
                        else//有子节点
                        {
                            ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", " <script language='javascript' >if(Confirm(存在子节点，是否删除?'))true;else false; </script>", true);

                            // A node with children is removed together with its whole subtree
                            // through delete, which starts from data == 0 on a new request.
                            delete(int.Parse(TreeView1.SelectedNode.Value));
                            DropDownList1_SelectedIndexChanged(null, null);

                        }
                        // Set back only on this path, so deleting again requires a fresh
                        // selection; without one, the else branch below asks for it.
                        flag = true;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请选择需要删除的节点!')", true);

                    }
                }
                else
                {

                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请选择需要删除的节点!')", true);

                    this.TextBox1.Text = "";
                    this.TextBox2.Text = "";
                    this.TextBox3.Text = "";
                    this.TextBox3.ReadOnly = false;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('删除内容中不能为空!')", true);
            }

        }
        /// <summary>
        /// Deletes a subtree by alternating with deleteTwo, using the field data as shared state.
        /// With data 0 it deletes row id and recurses. With data &gt; 0 it loads the codes whose
        /// data_type equals data and hands each to deleteTwo, which deletes that row and calls back
        /// here for its children. A childless level resets data to 0. Example: delete(10) removes
        /// 10, loads children 1001 and 1002, then removes 1001 with its subtree and 1002 with its
        /// subtree.
        /// </summary>
        public void delete(int id)
        {
            if (data > 0)
            {
                string sqlss = "select data_code from data_map where data_type='" + data + "'";
                SqlDataAdapter Da = new SqlDataAdapter(sqlss, con);
                DataSet Ds = new DataSet();
                Da.Fill(Ds);

                // The child codes are read into Ds before the loop, so changes to data made by the
                // nested calls do not affect which siblings are visited.
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    data = int.Parse(Ds.Tables[0].Rows[i]["data_code"].ToString());
                    deleteTwo(data);
                }
                // A childless level ends the descent and resets data to 0.
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    data = 0;
                }
            }
            else
            {
                if (data == 0)
                {
                    data = id;

                    // The row is deleted before its children are queried. Children are found by
                    // their own data_type, so they are still reachable afterwards.
                    SqlCommand com = new SqlCommand(" delete data_map where data_code=" + data, con);
                    con.Open();
                    com.ExecuteNonQuery();
                    con.Close();
                    delete(data);

                }
            }
        }
        /// <summary>
        /// Deletes one child row and, when a row was removed, recurses through delete into that
        /// row's children. When nothing was deleted, data returns to 0 and that branch stops.
        /// </summary>
        public void deleteTwo(int id)
        {

            SqlCommand com = new SqlCommand("delete data_map where  data_code='" + id + "'", con);
            con.Open();
            int c = com.ExecuteNonQuery();
            if (c > 0)
            {
                data = id;
                // The connection must be closed before recursing, because the nested deleteTwo
                // calls Open again and SqlConnection.Open throws on an already open connection.
                con.Close();
                delete(data);
            }
            else
            {
                con.Close();
                data = 0;
            }
        }
        //添加
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Entering add mode needs a selected node, detected through the filled boxes.
            if (this.TextBox1.Text != "" && this.TextBox2.Text != "" && this.TextBox3.Text != "")
            {
                if (this.TreeView1.Nodes.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请选择需要添加的节点!')", true);
                    this.TextBox1.Text = "";
                    this.TextBox2.Text = "";
                    this.TextBox3.Text = "";
                    this.TextBox3.ReadOnly = false;
                }
                // Switches to add mode. The new row's parent code is fixed to the selected code te
                // in a read-only TextBox3, TextBox4 shows the parent name, and only Button4
                // remains visible to save the row.
                if (this.TreeView1.SelectedNode != null)
                {
                    this.TextBox1.Text = "";
                    this.TextBox2.Text = "";
                    this.TextBox3.Text = te;
                    Button4.Visible = true;
                    Button3.Visible = false;
                    Button2.Visible = false;
                    Button1.Visible = false;
                    this.TextBox3.ReadOnly = true;
                    this.TextBox4.Visible = true;
                    this.TextBox4.Text = tName;



                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('请选择需要添加的节点!')", true);
                    this.TextBox1.Text = "";
                    this.TextBox2.Text = "";
                    this.TextBox3.Text = "";
                    this.TextBox3.ReadOnly = false;
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "", "alert('添加内容中不能为空!')", true);
            }

        }
    }
}

/*
 * Lists records from a business-layer call keyed by the "type" query value, showing them in a
 * GridView ten rows per page with paging, search, single and multi-row delete, and an Excel
 * export. BindData is the one rebind path: it stores the DataSet in session through plantingds, so
 * later paging postbacks reuse it without querying again, and it reads and clamps the page number
 * held in lbnow. RowDataBound adds to each row a region path that getRegionName builds recursively
 * in the shared strRanme builder, plus client-side edit and select hooks. The export hides most
 * columns, rebinds the whole en_info list without paging and writes the rendered grid to the
 * response as a spreadsheet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;
using Mis.BLL;
namespace Mis.Web.Admin.Modubles.Demo
{
    public class shitangcaiwu : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager UpdatePanel1;
        protected UpdatePanel CustomPanel1;
        protected DropDownList DropDownList1;
        protected TextBox txt_Tag;
        protected Button Button1;
        protected Button btn_Delect;
        protected Button btn_daochu;
        protected GridView GridView_Nongzi;
        protected HtmlGenericControl GridViewMsg;
        protected Label lbnow;
        protected Label lbcount;
        protected Label lbrowcount;
        protected LinkButton lkbfirst;
        protected LinkButton lkbback;
        protected LinkButton lkbnext;
        protected LinkButton lkbend;
        protected TextBox txtgo;
        protected LinkButton lkbgo;
        protected HtmlGenericControl GridMsg;

        Mis.BLL.shitangcaiwu tyjg = new Mis.BLL.shitangcaiwu();
        /// <summary>
        /// Holds the region names for one row: getRegionName appends to it, and RowDataBound reads
        /// it and then empties it, so it must be cleared before the next row is bound.
        /// </summary>
        StringBuilder strRanme = new StringBuilder();
        string connection = Mis.DBUtility.SqlServerHelper.connectionString;
        SqlConnection con;
        SqlCommand cmd;
        /// <summary>
        /// Session-backed store of the DataSet last bound. It is static only as an accessor, since
        /// each read goes to the current request's session. A missing entry yields a new empty
        /// DataSet that is stored at once, so the getter never returns null.
        /// </summary>
        static DataSet plantingds
        {
            get
            {
                DataSet ds = HttpContext.Current.Session["plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["plantingds"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                // A missing "type" query value converts to 0 rather than throwing.
                DataSet ds = tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                BindData(ds);

                btn_Delect.Attributes.Add("onclick", "return confirm('确认删除?')");

            }
        }
        public void BindData(DataSet ds)
        {
            // Saved first so that the paging buttons and deletes rebind this same data on later
            // postbacks.
            plantingds = ds;
            this.lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();
            //下面是分页代码：
            PagedDataSource pdsPersonnel = new PagedDataSource();
            pdsPersonnel.DataSource = ds.Tables[0].DefaultView;
            // Example: 23 rows with a page size of 10 give a PageCount of 3, with pages of 10, 10
            // and 3 rows.
            pdsPersonnel.PageSize = 10;
            pdsPersonnel.AllowPaging = true;
            lbcount.Text = pdsPersonnel.PageCount.ToString(); //显示总共有多少页;
            // lbnow must already hold an integer. If the data shrank, for example a search leaves
            // 2 pages while lbnow says 3, the page drops to the last one.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int index;
            index = Convert.ToInt32(lbnow.Text);
            // PagedDataSource pages are zero-based, so page 3 in lbnow becomes index 2.
            index--;
            pdsPersonnel.CurrentPageIndex = index;
            // The three checks run in order and later ones override earlier ones: page 1 disables
            // Back, the last page disables Next, and a single page leaves only First enabled.
            if (Convert.ToInt32(lbnow.Text) == 1)
            {
                this.lkbfirst.Enabled = true;//是否可以点击
                this.lkbback.Enabled = false;
                this.lkbnext.Enabled = true;
                this.lkbend.Enabled = true;
            }
            else
            {
                this.lkbback.Enabled = true;
            }
            if (Convert.ToInt32(lbnow.Text) == pdsPersonnel.PageCount)
            {
                this.lkbfirst.Enabled = true;//是否可以点击
                this.lkbback.Enabled = true;
                this.lkbnext.Enabled = false;
                this.lkbend.Enabled = true;
            }
            else
            {
                this.lkbnext.Enabled = true;
            }
            if (pdsPersonnel.PageCount == 1)
            {
                this.lkbfirst.Enabled = true;//是否可以点击
                this.lkbback.Enabled = false;
                this.lkbnext.Enabled = false;
                this.lkbend.Enabled = false;
            };
            GridView_Nongzi.DataSource = pdsPersonnel;
            GridView_Nongzi.DataBind();
        }
        /// <summary>
        /// Loads every en_info row with en_type_id '200403' straight from the database, without the
        /// "type" value or the paging used by BindData, and binds it with en_id as the data key;
        /// only ToExcel calls it. A failure writes the message and ends the response.
        /// </summary>
        public void bind()
        {
            try
            {
                string strQuery = "select * from en_info  where en_type_id='200403' ";
                con = new SqlConnection(connection);
                SqlDataAdapter adapter = new SqlDataAdapter(strQuery, con);
                DataSet ds = new DataSet();
                con.Open();
                adapter.Fill(ds, "en_info");
                GridView_Nongzi.DataSource = ds;
                GridView_Nongzi.DataKeyNames = new string[] { "en_id" };
                GridView_Nongzi.DataBind();
                con.Close();
            }
            catch (Exception ex)
            {
                Response.Write("数据库错误，错误原因：" + ex.Message);
                Response.End();
            }
        }
        /// <summary>
        /// Cuts text longer than nLeng to its first nLeng characters plus "...": SubStr("abcdef",
        /// 3) gives "abc...", while "abc" is returned unchanged. A null string throws.
        /// </summary>
        public string SubStr(string sString, int nLeng)
        {
            if (sString.Length <= nLeng)
            {
                return sString;
            }
            string sNewStr = sString.Substring(0, nLeng);
            sNewStr = sNewStr + "...";
            return sNewStr;
        } //星星星星星

        /// <summary>
        /// Maps the ratings "1" to "5" to that many star characters; any other value, including the
        /// empty string, is returned as given.
        /// </summary>
        public string Stars(string a)
        {
            if (a != "")
            {
                
                    if (a == "1")
                    {
                        return "☆";
                    }
                    if (a == "2")
                    {
                        return "☆☆";
                    }
                    if (a == "3")
                    {
                        return "☆☆☆";
                    }
                    if (a == "4")
                    {
                        return "☆☆☆☆";
                    }
                    if (a == "5")
                    {
                        return "☆☆☆☆☆";
                    }
                
                
            }
            return a;
        }
        protected void GridView_Nongzi_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // The hover script keeps the row's previous background in a page-wide currentcolor
            // variable and restores it on mouseout.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover",
                    "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout",
                    "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");


                // Each row costs a query: the record is looked up again by the en_id shown in cell
                // 1 with type 200403, and the region lookup below adds one more query per level.
                DataSet ds = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(((Label)e.Row.Cells[1].FindControl("lben_id")).Text), 200403);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Region text longer than 8 characters is cut to 8 characters plus "..".
                    getRegionName(Convert.ToInt32(ds.Tables[0].Rows[0]["region_id"]), true);
                    ((Label)e.Row.Cells[9].FindControl("lbregion")).Text = strRanme.ToString();
                    if (((Label)e.Row.Cells[9].FindControl("lbregion")).Text.Length > 8)
                    {
                        ((Label)e.Row.Cells[9].FindControl("lbregion")).Text = ((Label)e.Row.Cells[9].FindControl("lbregion")).Text.Remove(8).ToString() + "..";
                    }
                    // Empties the shared builder so the next row's region path does not start with
                    // this one.
                    strRanme.Remove(0, strRanme.Length);
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Cell 11's content is replaced by a button that calls the client-side edit
                // function with this row's en_id.
                e.Row.Cells[11].Text = "<input type='button' id=\"modify\" class=\"button\" onclick=\"edit('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')\"  value=\"修改\"/>";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((LinkButton)e.Row.Cells[2].FindControl("LinkButton1")).Attributes.Add("onclick", "select('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')");
            }
        }
        /// <summary>
        /// Builds a region path from the top down. For a code above 1001 it first recurses on the
        /// row's data_type as the parent code, then appends its own data_name, so parents come
        /// first; a code of 1001 or below ends the recursion and appends nothing. Example: 3005
        /// with parent 2001, whose parent is 1001, appends 2001's name and then 3005's. It returns
        /// the DataSet for the code it was given.
        /// </summary>
        public DataSet getRegionName(int region_id, bool flag)
        {

            DataSet ds = tyjg.getRegionbycode(region_id);
            if (region_id > 1001) { getRegionName(Convert.ToInt32(ds.Tables[0].Rows[0]["data_type"]), flag); strRanme.Append(ds.Tables[0].Rows[0]["data_name"]); }
            return ds;
        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void GridView_Nongzi_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void GridView_Nongzi_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }
        /// <summary>
        /// The "dele" command deletes by the id given as the command argument, using a
        /// parameterised statement, then rebinds through BindData with the list read again.
        /// </summary>
        protected void GridView_Nongzi_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            if (e.CommandName == "dele")
            {
                try
                {
                    // A non-numeric argument throws here and is reported by the catch block in the
                    // same way as a database error.
                    int id = int.Parse(e.CommandArgument.ToString());
                    string strDele = "delete from en_info where en_id=@en_id";

                    con = new SqlConnection(connection);
                    cmd = new SqlCommand(strDele, con);
                    cmd.Parameters.AddWithValue("@en_id", id);
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    // The list is read again from the business layer rather than from session.
                    // lbnow is kept, and BindData clamps it if the last page emptied.
                    BindData(tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"])));
                }
                catch (Exception ex)
                {
                    Response.Write("数据库错误，错误原因：" + ex.Message);
                    Response.End();
                }

            }



        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Searches on the field chosen in DropDownList1 with the text in txt_Tag. The result
            // replaces the session data, so later paging walks the search result.
            DataSet ds = tyjg.fuzzyQuery(DropDownList1.SelectedValue.ToString(), txt_Tag.Text, Convert.ToInt32(Request.QueryString["type"]));
            BindData(ds);
        }
        protected void btn_daochu_Click(object sender, EventArgs e)
        {
            ToExcel();
        }
        /// <summary>
        /// Left empty so that rendering the GridView outside the page's form in ToExcel does not
        /// raise the server-form check.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }
        /// <summary>
        /// The export hides columns, binds the full unpaged list and then sends the grid's rendered
        /// HTML as an .xls attachment. Response.End stops the request once the content is written.
        /// </summary>
        public void ToExcel()
        {
            string fileName = "农资经营单位台帐" + DateTime.Now.ToString("yyyyMMdd") + ".xls";//客户端保存的文件名
            // Tells Excel to treat cells with the text class as text, so values such as long
            // numbers keep all their digits.
            string strMsoNumberFormat = "<style> .text { mso-number-format:/@; } </style> ";
            //控件不能分页导出
            DisableControls(GridView_Nongzi);
            GridView_Nongzi.AllowPaging = false;
            // Rebinding raises RowDataBound again for every exported row, along with its per-row
            // queries.
            this.bind();


            // The file name is URL-encoded as UTF-8 so its non-ASCII characters survive in the
            // header, while the body is sent as GB2312.
            fileName = HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8);
            Response.Clear();
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            StringWriter strWriter = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(strWriter);

            GridView_Nongzi.RenderControl(htmlWriter);

            Response.Write(strMsoNumberFormat);
            Response.Write(strWriter);
            Response.End();
            GridView_Nongzi.AllowPaging = true;
        }
        /// <summary>
        /// Sets column visibility on GridView_Nongzi directly: columns 0 and 2 to 12 are hidden, 13
        /// to 19 are shown, and column 1 is left as it is. The grid must have at least 20 columns.
        /// </summary>
        private void DisableControls(Control gv)
        {
            LinkButton lb = new LinkButton();
            Literal l = new Literal();
            string name = String.Empty;
            GridView_Nongzi.AllowPaging = false;
            GridView_Nongzi.Columns[0].Visible = false;
            GridView_Nongzi.Columns[2].Visible = false;
            GridView_Nongzi.Columns[3].Visible = false;
            GridView_Nongzi.Columns[4].Visible = false;
            GridView_Nongzi.Columns[5].Visible = false;
            GridView_Nongzi.Columns[6].Visible = false;
            GridView_Nongzi.Columns[7].Visible = false;
            GridView_Nongzi.Columns[8].Visible = false;
            GridView_Nongzi.Columns[9].Visible = false;
            GridView_Nongzi.Columns[10].Visible = false;
            GridView_Nongzi.Columns[11].Visible = false;
            GridView_Nongzi.Columns[12].Visible = false;
            GridView_Nongzi.Columns[13].Visible = true;
            GridView_Nongzi.Columns[14].Visible = true;
            GridView_Nongzi.Columns[15].Visible = true;
            GridView_Nongzi.Columns[16].Visible = true;
            GridView_Nongzi.Columns[17].Visible = true;
            GridView_Nongzi.Columns[18].Visible = true;
            GridView_Nongzi.Columns[19].Visible = true;
        }

        /// <summary>
        /// Deletes every checked row through the business layer by its en_id and counts the checked
        /// rows in f. Each delete that reports a positive result reloads plantingds, and
        /// registering the alert again under the same "MsgBox" key adds it only once. The grid is
        /// then rebound from session; if nothing was checked, the prompt to select rows is shown
        /// instead.
        /// </summary>
        protected void Button2_Click1(object sender, EventArgs e)
        {
            int f = 0;
            foreach (GridViewRow g in GridView_Nongzi.Rows)
            {
                int s = 0;
                if (((CheckBox)g.FindControl("CheckBox1")).Checked)
                {
                    f++;
                    int id = Convert.ToInt32(((Label)g.Cells[1].FindControl("lben_id")).Text);
                    s = tyjg.delSpeciesBreedinginfo(id);

                }

                if (s > 0)
                {
                    plantingds = tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    ScriptManager.RegisterClientScriptBlock(this.CustomPanel1, this.GetType(), "MsgBox", "alert('删除成功！')", true);
                }

            }

            BindData(plantingds);

            if (f == 0)
            {
                ScriptManager.RegisterClientScriptBlock(this.CustomPanel1, this.GetType(), "MsgBox", "alert('请选择要删除的行！')", true);
            }
        }

        protected void lkbfirst_Click1(object sender, EventArgs e)
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }

        /// <summary>
        /// BindData disables Back on page 1, so the UI cannot take the page below 1 here.
        /// </summary>
        protected void lkbback_Click1(object sender, EventArgs e)
        {
            lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
            BindData(plantingds);
        }

        /// <summary>
        /// BindData clamps a page past the end back to the last page.
        /// </summary>
        protected void lkbnext_Click1(object sender, EventArgs e)
        {
            lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
            BindData(plantingds);
        }

        protected void lkbend_Click(object sender, EventArgs e)
        {
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }

        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Accepts only a positive integer without leading zeros, such as "3" but not "0" or
            // "03", and then only up to the page count.
            if (Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
            {
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
                    BindData(plantingds);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this.CustomPanel1, this.GetType(), "MsgBox", "alert('不能超出总页面！')", true);
                }
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this.CustomPanel1, this.GetType(), "MsgBox", "alert('请正确输入！')", true);
            }
            // The box is cleared whether or not the jump happened.
            txtgo.Text = "";
        }
    }
}

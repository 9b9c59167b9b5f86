/*
 * Lists en_info records in a paged grid filtered by the type query value, with search, delete and
 * a spreadsheet export. BindData stores each DataSet in session and pages it ten rows at a time,
 * keeping the page number in the lbnow and lbcount labels. The first, back, next, end and go
 * handlers only change lbnow and re-page the stored set. As rows bind, getRegionName walks each
 * row's region codes upward into the shared strRanme buffer. The export rebinds an unpaged
 * fixed-type query, swaps form controls for text and writes the rendered HTML as the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using Mis.BLL;
using Mis.Model;
using Mis.Lib;
using System.IO;
using System.Text;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class Tuoyoujigou : System.Web.UI.Page
    {
        /// <summary>
        /// Business object used for the list, the search, the deletes and the region lookups.
        /// </summary>
        Mis.BLL.Tuoyoujigou tyjg = new Mis.BLL.Tuoyoujigou();
        /// <summary>
        /// Per-request buffer that getRegionName appends region names to; the row handler reads it
        /// and then empties it after each row.
        /// </summary>
        StringBuilder strRanme = new StringBuilder();
        string connection = Mis.DBUtility.SqlServerHelper.connectionString;
        /// <summary>
        /// Assigned a new connection in each handler that uses it, which then opens and closes it.
        /// </summary>
        SqlConnection con ;
        SqlCommand cmd;
        /// <summary>
        /// Kept in the user's session. The paging handlers re-page whatever BindData stored last
        /// for this user rather than querying again.
        /// </summary>
        static DataSet plantingds
        {
            // If the session holds no set, this creates an empty DataSet and stores it. Callers
            // get an object, but it has no table for BindData to page until a real set is stored.
            get
            {
                DataSet ds = HttpContext.Current.Session["Tuoyoujigou.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["Tuoyoujigou.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                // Overwrites whatever set the session held for this user.
                HttpContext.Current.Session["Tuoyoujigou.plantingds"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Convert.ToInt32 gives 0 for a missing type value and throws on non-numeric text.
                DataSet dt = tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));

                BindData(dt);

                // A client confirm runs before the delete button posts back, and cancelling it
                // stops the postback.
                btn_Delect.Attributes.Add("onclick", "return confirm('确认删除?')");
            }
        }
        public void BindData(DataSet ds)
        {
            // Stored first, so the later paging handlers re-page exactly this set, including
            // search results.
            plantingds = ds;
            // Total row count, taken before paging.
            lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();
            PagedDataSource pds = new PagedDataSource();


            pds.DataSource = ds.Tables[0].DefaultView;
            // The page count is the row count divided by 10, rounded up; for example, 23 rows give
            // 3 pages.
            pds.PageSize = 10;
            pds.AllowPaging = true;
            lbcount.Text = pds.PageCount.ToString();
            // Clamps the current page when the data has shrunk. For example, being on page 3 when
            // a search leaves 15 rows (2 pages) drops lbnow to 2.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int index = Convert.ToInt32(lbnow.Text);
            // lbnow counts pages from 1 for display, while CurrentPageIndex counts from 0.
            index--;
            pds.CurrentPageIndex = index;
            // Link states are set in three passes, and later passes override earlier ones: page 1
            // disables back, the last page disables next, and a single page leaves only first
            // enabled.
            if (Convert.ToInt32(lbnow.Text) == 1)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = false;
                lkbnext.Enabled = true;
                lkbend.Enabled = true;
            }
            else
            {
                lkbback.Enabled = true;
            }
            if (Convert.ToInt32(lbnow.Text) == pds.PageCount)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = true;
                lkbnext.Enabled = false;
                lkbend.Enabled = true;
            }

            else
            {
                lkbnext.Enabled = true;
            }

            if (pds.PageCount == 1)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = false;
                lkbnext.Enabled = false;
                lkbend.Enabled = false;
            }

            // Binds the paged view, which raises RowDataBound once for each of the up to ten rows
            // shown.
            GridView_Nongzi.DataSource = pds;
            GridView_Nongzi.DataBind();
        }
        //绑定
        public void bind()
        {
            // Loads every en_info row of one fixed type, unpaged and independent of the type query
            // value and of any search. It also sets DataKeyNames to en_id, which RowDeleting
            // reads; ToExcel and RowDeleting rebind the grid through this method.
            try
            {
                string strSel = "select * from en_info  where en_type_id='200404' ";

                con = new SqlConnection(connection);
                SqlDataAdapter da = new SqlDataAdapter(strSel, con);
                DataSet ds = new DataSet();
                con.Open();

                da.Fill(ds, "en_info");
                GridView_Nongzi.DataSource = ds;
                GridView_Nongzi.DataKeyNames = new string[] { "en_id" };
                GridView_Nongzi.DataBind();
                con.Close();
            }

            catch (Exception ex)
            {
                // On any failure, the message is written out and Response.End stops the request.
                Response.Write("数据库错误，错误原因：" + ex.Message);
                Response.End();
            }
        }
        /// <summary>
        /// Cuts the text to nLeng characters and adds an ellipsis, so SubStr("abcdefgh", 5) gives
        /// "abcde...". Text of nLeng characters or fewer comes back unchanged.
        /// </summary>
        public string SubStr(string sString, int nLeng)
        {
            if (sString.Length <= nLeng)
            {
                return sString;
            }
            string sNewStr = sString.Substring(0, nLeng);
            sNewStr = sNewStr + "...";
            return sNewStr;   //返回的是处理后的字符串
        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //删除
        protected void Button2_Click1(object sender, EventArgs e)
        {
            // Counts the checked rows so the no-selection alert can be shown.
            int num = 0; //记录选择数量
            foreach (GridViewRow row in GridView_Nongzi.Rows)
            {
                int reuslt = 0;

                // The casts expect every row to carry the CheckBox1 and lben_id template controls.
                if (((CheckBox)(row.FindControl("CheckBox1"))).Checked == true)
                {
                    num++;
                    int en_id = Convert.ToInt32(((Label)row.Cells[1].FindControl("lben_id")).Text);
                    // Deletes one record for each checked box through the business layer. reuslt
                    // is reset for each row, so only this row's outcome counts.
                    reuslt = tyjg.delSpeciesBreedinginfo(en_id);
                }
                if (reuslt > 0)
                {
                    // After each successful delete, the list for the current type is reloaded into
                    // the session, so the rebind below shows the remaining rows. The alert uses a
                    // fixed key, so it appears once however many rows were deleted.
                    plantingds = tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);

                }
            }
            // Re-pages the stored set; if nothing was deleted, this is the previous set unchanged,
            // search results included.
            BindData(plantingds);
            if (num == 0)
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('请选择要删除的行！')", true);

            }
        }
        /// <summary>
        /// Empty override so that rendering the grid on its own in ToExcel is not rejected by the
        /// check that controls sit inside a server form.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        { }

        protected void btn_daochu_Click(object sender, EventArgs e)
        {
            ToExcel();
        }

        public void ToExcel()
        {
            // The file name carries the current date as yyyyMMdd and is URL-encoded as UTF-8
            // below, so its non-ASCII characters fit in the header.
            string filename = "托幼机构单位台帐" + System.DateTime.Now.ToString("yyyyMMdd") + ".xls";
            // Written before the table, so cells with the class text get a text number format.
            string style = "<style> .text { mso-number-format:/@; } </style> ";
            // Paging is turned off and the grid is rebound through bind(). The export therefore
            // holds every row of that fixed type, not the current page or search.
            GridView_Nongzi.AllowPaging = false;
            bind();
            // Replaces the interactive controls with their text before rendering.
            DisableControls(GridView_Nongzi);

            filename = HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8);
            Response.Clear();
            // The body bytes are GB2312-encoded, while the header file name is UTF-8 URL-encoded.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + filename);
            StringWriter tw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);
            // Rendering happens after bind(), so RowDataBound has already filled each row's region
            // label.
            GridView_Nongzi.RenderControl(hw);
            Response.Write(style);
            Response.Write(tw);
            // Response.End stops the request once the style and table have been written.
            Response.End();
            GridView_Nongzi.AllowPaging = true;
        }
        /// <summary>
        /// Recursively swaps each LinkButton, DropDownList and CheckBox for a Literal holding its
        /// text, so the export shows values instead of form controls. It also hides grid columns 0,
        /// 13, 14 and 15.
        /// </summary>
        private void DisableControls(Control gv)
        {
            LinkButton lb = new LinkButton();
            Literal l = new Literal();
            string name = String.Empty;

            // Walks the children by index and swaps each match at the same position with Remove
            // then AddAt, so sibling order is kept.
            for (int i = 0; i < gv.Controls.Count; i++)
            {
                l = new Literal();
                // Runs for every child visited. The grid needs at least 16 columns for these
                // indexes.
                GridView_Nongzi.Columns[0].Visible = false;
                GridView_Nongzi.Columns[13].Visible = false;
                GridView_Nongzi.Columns[14].Visible = false;
                GridView_Nongzi.Columns[15].Visible = false;
                // Matches the exact type, so subclasses of these controls are left in place.
                if (gv.Controls[i].GetType() == typeof(LinkButton))
                {
                    l.Text = (gv.Controls[i] as LinkButton).Text;
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                else if (gv.Controls[i].GetType() == typeof(DropDownList))
                {
                    l.Text = (gv.Controls[i] as DropDownList).SelectedItem.Text;
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                else if (gv.Controls[i].GetType() == typeof(CheckBox))
                {
                    // Checkboxes export as the words True or False.
                    l.Text = (gv.Controls[i] as CheckBox).Checked ? "True" : "False";
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                // Recurses into the child now at position i. After a swap this is the new Literal,
                // so the replaced control's children are not walked.
                if (gv.Controls[i].HasControls())
                {
                    DisableControls(gv.Controls[i]);
                }
            }
        }
        /// <summary>
        /// Maps "1" to "5" to that many star characters, so "3" gives three. Any other value, empty
        /// text included, comes back unchanged.
        /// </summary>
        public string Stars(string a)
        {
            if (a != "")
            {
                if (a == "1")
                {
                    return "☆";
                }
                else if (a == "2")
                {
                    return "☆☆";
                }
                else if (a == "3")
                {
                    return "☆☆☆";
                }
                else if (a == "4")
                {
                    return "☆☆☆☆";
                }
                else if (a == "5")
                {
                    return "☆☆☆☆☆";
                }
            }
            return a;
        }
        protected void GridView_Nongzi_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // On hover, the row's background is kept in a client variable and then restored on
                // mouse out.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Column 15 becomes a plain HTML button that calls the page's edit script with the
                // row's en_id.
                e.Row.Cells[15].Text = "<input type='button' id=\"modify\" class=\"button\" onclick=\"edit('" + ((Label)(e.Row.Cells[1].FindControl("lben_id"))).Text + "')\"  value=\"修改\"/>";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((LinkButton)e.Row.Cells[2].FindControl("LinkButton1")).Attributes.Add("onclick", "select('" + ((Label)(e.Row.Cells[1].FindControl("lben_id"))).Text + "')");
            }
            //查询地区
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // One lookup per bound row, by en_id and the type value, to find that row's
                // region_id.
                DataSet ds = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(((Label)e.Row.Cells[1].FindControl("lben_id")).Text), Convert.ToInt32(Request.QueryString["type"]));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Fills strRanme with the region names, then the label joins them with the
                    // row's address text. The buffer is emptied afterwards so the next row starts
                    // clean.
                    getRegionName(Convert.ToInt32(ds.Tables[0].Rows[0]["region_id"]), true);
                    ((Label)e.Row.Cells[11].FindControl("lbregion")).Text = strRanme.ToString() + ((Label)e.Row.Cells[3].FindControl("lab_en_addr")).Text;
                    strRanme.Remove(0, strRanme.Length);
                }

            }
        }

        /// <summary>
        /// Appends region names to strRanme from the top down: it recurses on a row's data_type
        /// before appending that row's own data_name. A code below 1001 ends the walk and adds
        /// nothing. A level's name is added only when the lookup of its parent returns rows. For
        /// example, leaf L with data_type P, and P's data_type below 1001, yields P's name followed
        /// by L's. Each lookup at or above 1001 is expected to find a row.
        /// </summary>
        public DataSet getRegionName(int region_id, bool flag)
        {
            DataSet ds = tyjg.getRegionbycode(region_id);

            if (flag)
            {
                if (region_id < 1001)
                {
                    return ds;
                }

                if (getRegionName(Convert.ToInt32(ds.Tables[0].Rows[0]["data_type"]), flag).Tables[0].Rows.Count > 0)
                {
                    strRanme.Append(ds.Tables[0].Rows[0]["data_name"].ToString());
                }
                else
                {
                    flag = false;
                }
            }

            return ds;
        }

        protected void GridView_Nongzi_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                string strDel = "delete from en_info where en_id=@en_id";
                con = new SqlConnection(connection);
                cmd = new SqlCommand(strDel, con);
                // The key comes from DataKeys, which bind() sets to en_id. The grid is then
                // rebound with bind()'s unpaged fixed-type list, not through BindData.
                cmd.Parameters.Add(new SqlParameter("@en_id", Convert.ToInt32(GridView_Nongzi.DataKeys[e.RowIndex].Value)));
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                bind();
            }
            catch (Exception ex)
            {
                Response.Write("数据库错误，错误原因：" + ex.Message);
                Response.End();
            }

        }

        private void Delete(int en_id)
        {
            // The using block disposes the connection even if the command throws.
            using (SqlConnection conn = new SqlConnection(connection))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "delete from en_info where en_id=@en_id";
                cmd.Parameters.Add(new SqlParameter("@en_id", en_id));
                cmd.ExecuteNonQuery();
            }
        }
        //搜索
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Passes the field choice from DropDownList1, the search text and the type. Binding
            // through BindData stores the results in session, so the paging links then page the
            // search results.
            DataSet ds = tyjg.fuzzyQuery(DropDownList1.SelectedValue.ToString(), txt_Tag.Text, Convert.ToInt32(Request.QueryString["type"]));
            BindData(ds);
        }
        protected void lkbfirst_Click(object sender, EventArgs e)
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }

        protected void lkbback_Click(object sender, EventArgs e)
        {
            // Has no lower-bound check of its own; BindData disables the back link on page 1.
            lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
            BindData(plantingds);
        }

        protected void lkbnext_Click(object sender, EventArgs e)
        {
            // Has no upper-bound check of its own; BindData disables the next link on the last
            // page.
            lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
            BindData(plantingds);
        }

        protected void lkbend_Click(object sender, EventArgs e)
        {
            // Jumps to the page count that the last BindData call wrote.
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }

        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Accepts only positive integers without leading zeros: 3 passes, while 0, 03 and -1
            // fail.
            if (System.Text.RegularExpressions.Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
            {
                // Pages above lbcount are refused, so lbnow only changes for a page within range.
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
                    BindData(plantingds);
                }
                else
                {
                    // Registered through ScriptManager against the update panel so the alert also
                    // runs after a partial postback.
                    ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('不能超出总页面！')", true);
                }
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('请正确输入！')", true);
            }
            // The input box is cleared whatever the outcome.
            txtgo.Text = "";
        }


        protected void GridView_Nongzi_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void GridView_Nongzi_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Handles the dele command, whose argument is the en_id. After deleting, it reloads
            // the current type through BindData, which replaces the session copy and drops any
            // search.
            if (e.CommandName == "dele")
            {
                try
                {
                    int en_id = int.Parse(e.CommandArgument.ToString());
                    string strDel = "delete from en_info where en_id=@en_id";
                    con = new SqlConnection(connection);
                    cmd = new SqlCommand(strDel, con);
                    cmd.Parameters.Add(new SqlParameter("@en_id", en_id));
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    BindData(tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"])));
                }
                catch (Exception ex)
                {
                    Response.Write("数据库错误，错误原因：" + ex.Message);
                    Response.End();
                }
            }
        }


        protected void LinkButton1_Click(object sender, EventArgs e)
        { }


    }

}

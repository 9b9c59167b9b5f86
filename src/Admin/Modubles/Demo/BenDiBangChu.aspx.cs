/*
 * Runs an admin page that shows the records from sp.getSpeciesBreedinginfo(200405) in GridView1,
 * with its own paging, search, deletion and Excel export. Every load of data goes through
 * BindData. BindData keeps the DataSet in the session and shows the 10-row page chosen by the
 * lbnow label. The first, back, next, end and go handlers only change lbnow and rebind that stored
 * set, so after a search they page through the filtered rows. Both deletes run SQL against en_info
 * on the shared con connection and then reload the full list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mis.DAL;
using System.Data;
using System.Data.SqlClient;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class BenDiBangChu : System.Web.UI.Page
    {
        /// <summary>
        /// One connection per page instance, used by both the bulk delete and the single-row
        /// delete; each opens and closes it around its own command.
        /// </summary>
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
        Speciesbreeding1 sp = new Speciesbreeding1();
     
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request loads and binds the full list; on postbacks the event
            // handlers do any rebinding.
            if (!IsPostBack)
            {
                DataSet Species = sp.getSpeciesBreedinginfo(200405);
                BindData(Species);
            }
            // Returning false from confirm cancels the submit, so btn_shanchu_Click runs only when
            // the user agrees.
            this.btn_shanchu.Attributes.Add("onclick", "return confirm('你确定要删除吗？')"); //删除确认提示

        }

        /// <summary>
        /// 单价星。
        /// </summary>
        public string Stars(string a)
        {
            // Maps "1" to "5" to that many ☆ characters, e.g. "3" gives "☆☆☆"; an empty string or
            // any other value such as "6" or "abc" comes back unchanged.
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
        /// <summary>
        /// 截取字符串。
        /// </summary>
        /// <param name="sString">原字符串</param>
        /// <param name="nLeng">字符个数(相当于截后的字符串只有0~nLeng，不包含nLeng)</param>
        public string SubStr(string sString, int nLeng)
        {
            // Strings no longer than nLeng pass through; longer ones keep nLeng characters plus
            // "...", so SubStr("abcdef", 4) gives "abcd...".
            if (sString.Length <= nLeng)
            {
                return sString;
            }
            string sNewStr = sString.Substring(0, nLeng);
            sNewStr = sNewStr + "...";
            return sNewStr;
        }
        public string boolparse(string s)
        {
            // Turns the text of a bool, "True" or "False", into the two display words; empty input
            // and any other text, including lower-case "true", give an empty string.
            if (s != "")
            {
                if (s == "True")
                {
                    return "有";
                }
                else if (s == "False")
                {
                    return "没有";
                }
            }
            else
            {
                return "";
            }
            return "";
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Every block below acts only on data rows; header, footer and pager rows pass through
            // untouched.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Cell 10 is overwritten with a raw button. Label1 holds the record id passed to
                // show1, the same id passed to show2 below.
                e.Row.Cells[10].Text = "<input type='button' id=\"modify\" class=\"button\" onclick=\"show1('" + ((Label)e.Row.FindControl("Label1")).Text + "')\"  value=\" 修 改 \"/>";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((LinkButton)e.Row.Cells[2].FindControl("LinkButton1")).Attributes.Add("onclick", "show2('" + ((Label)e.Row.FindControl("Label1")).Text + "')");
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // onmouseover saves the row's colour in the script variable currentcolor and
                // onmouseout puts it back, so each row returns to its own background.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");//当光标移动到GRIDVIEW上的时候 (html文件 不是.cs)这两句话。为GridView添加mouseover/out事件取值为e.Row.RowState 1为正常 2为不可点 4为选中 8为编辑
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Each data row runs four queries: the record by its id, then its region, then two
                // parent regions. The record and every region up the chain need a row, or Rows[0]
                // throws and the bind stops.
                DataSet Species = sp.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(((Label)e.Row.FindControl("Label1")).Text), 200405);

                // region_id points at the first region row, and each region row's data_type holds
                // its parent's id, which the next two lookups follow.
                DataSet region = sp.getRegionbycode((Convert.ToInt32(Species.Tables[0].Rows[0]["region_id"].ToString())));//根据id查找县
                string tablename = region.Tables[0].Rows[0]["data_name"].ToString();


                DataSet region1 = sp.getRegionbycode((Convert.ToInt32(region.Tables[0].Rows[0]["data_type"].ToString())));//根据id查找市
                string tablename1 = region1.Tables[0].Rows[0]["data_name"].ToString();

                DataSet region2 = sp.getRegionbycode((Convert.ToInt32(region1.Tables[0].Rows[0]["data_type"].ToString())));//根据id查找省
                string tablename2 = region2.Tables[0].Rows[0]["data_name"].ToString();

                ((Label)e.Row.FindControl("Label3")).Text = tablename2 + tablename1 + tablename + ((Label)e.Row.FindControl("labenaddr")).Text;

            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
           

        }

        /// <summary>
        /// 全选删除。
        /// </summary>
        protected void btn_shanchu_Click(object sender, EventArgs e)
        {
            // Collects the DataKeys value of every checked row on the current page and deletes
            // them all with one parameterized IN statement.
            bool delFlag = false;//是否需要执行下面的delete语句标志
            String del_array = "(";
            List<int> del_ids = new List<int>();
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox del_ck = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
                if (del_ck.Checked == true)
                {
                    // Parameter names follow the position in del_ids, so they match the "@id" + j
                    // names added in the loop below. With two rows checked the text is "(@id0,@id1,".
                    del_array += "@id" + del_ids.Count + ",";
                    del_ids.Add(Convert.ToInt32(GridView1.DataKeys[i].Value));
                    delFlag = true;
                }
            }
            // With no row checked the IN list would be empty, so the delete is skipped and the
            // user is asked to pick rows instead.
            if (delFlag)
            {
                // Drops the trailing comma and closes the list, so "(@id0,@id1," becomes "delete
                // en_info where en_id in(@id0,@id1)".
                del_array = del_array.Substring(0, del_array.Length - 1) + ")";
                del_array = "delete en_info where en_id in" + del_array;
                con.Open();
                SqlCommand del_cmd = new SqlCommand(del_array, con);
                for (int j = 0; j < del_ids.Count; j++)
                {
                    del_cmd.Parameters.AddWithValue("@id" + j, del_ids[j]);
                }
                // del_row is the number of rows the server reports as deleted; when it is 0 no
                // message is shown.
                int del_row = del_cmd.ExecuteNonQuery();
                con.Close();
                if (del_row > 0)
                {
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('共删除" + del_row + "条数据');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('请选择要删除的记录！');</script>");
            }
            // Rebinding from the full list also replaces any search result kept in the session.
            DataSet Species = sp.getSpeciesBreedinginfo(200405);
            BindData(Species);
        }

        //分页
        public void BindData(DataSet ds)
        {
            // The paging handlers rebind whatever is stored here, in the user's own session.
            plantingds = ds;
            // lbrowcount shows the total across all pages, not just the rows on the current page.
            this.lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();
            PagedDataSource pp = new PagedDataSource();
            pp.DataSource = ds.Tables[0].DefaultView;//载入数据           
            pp.PageSize = 10;//每页显示条目
            pp.AllowPaging = true;//使用分页功能

            // PageCount is the row count divided by 10, rounded up, so 23 rows give 3 pages.
            lbcount.Text = pp.PageCount.ToString();

            // Clamps the current page when the data shrinks; for example, page 3 of an earlier set
            // becomes page 2 when the new set has 2 pages.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }

            // lbnow counts from 1 while CurrentPageIndex counts from 0.
            int lbpagenowval = Convert.ToInt32(lbnow.Text);
            lbpagenowval--;
            pp.CurrentPageIndex = lbpagenowval;

            // The order matters here. The single-page block below runs last and overrides
            // both earlier blocks. The else branches touch only back and next, so first stays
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
            // On the last page next is disabled; with 3 pages, page 2 enables both back and next,
            // and page 3 disables only next.
            if (Convert.ToInt32(lbnow.Text) == pp.PageCount)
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
            // A single page leaves only first enabled, and since lbnow is then 1, first just
            // reloads that page.
            if (pp.PageCount == 1)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = false;
                lkbnext.Enabled = false;
                lkbend.Enabled = false;
            }
            // Binding the PagedDataSource means GridView1.Rows holds only the current page, which
            // the delete loop and the export check read.
            GridView1.DataSource = pp;
            GridView1.DataBind();//将数据绑定到列表

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The branches compare the visible text of the selected condition. An empty box under
            // any named condition reloads the full list instead of querying, and text that matches
            // no branch does nothing.
            if (ddlchaxuntiaojian.SelectedItem.Text == "全部")//查全部
            {

                DataSet Species = sp.getSpeciesBreedinginfo(200405);
                BindData(Species);
            }
            if (ddlchaxuntiaojian.SelectedItem.Text == "姓名")//根据姓名模糊查找
            {

                if (txt_Tag.Text == "")
                {
                    DataSet Species = sp.getSpeciesBreedinginfo(200405);
                    BindData(Species);
                }
                else
                {
                    // fuzzyQuery takes the column to search and the trimmed text; the box is
                    // cleared afterwards, so the term is not shown next to its results.
                    DataSet dsintrest6 = sp.fuzzyQuery("en_principal", txt_Tag.Text.ToString().Trim());
                    BindData(dsintrest6);
                    txt_Tag.Text = "";
                }
            }
            if (ddlchaxuntiaojian.SelectedItem.Text == "地址")//根据地址模糊查找
            {
                if (txt_Tag.Text == "")
                {
                    DataSet Species = sp.getSpeciesBreedinginfo(200405);
                    BindData(Species);
                }
                else
                {
                    DataSet dsintrest6 = sp.fuzzyQuery("en_addr", txt_Tag.Text.ToString().Trim());
                    BindData(dsintrest6);
                    txt_Tag.Text = "";
                }
            }
            if (ddlchaxuntiaojian.SelectedItem.Text == "所在公司名称")//根据所在公司名称查找
            {

                if (txt_Tag.Text != "")
                {
                    DataSet dsintrest6 = sp.fuzzyQuery("en_name", txt_Tag.Text.ToString().Trim());
                    BindData(dsintrest6);
                    txt_Tag.Text = "";
                }
                else
                {
                    DataSet Species = sp.getSpeciesBreedinginfo(200405);
                    BindData(Species);
                }
            }
            if (ddlchaxuntiaojian.SelectedItem.Text == "是否有健康证")//根据是否有健康证查找
            {
                // The hint shows only in responses to a search under this condition, and
                // health_certificate is matched against the typed text, e.g. True or False.
                txt_Tag.ToolTip = "请填True或者False";
                if (txt_Tag.Text != "")
                {
                    DataSet dsintrest6 = sp.fuzzyQuery("health_certificate", txt_Tag.Text.ToString().Trim());
                    BindData(dsintrest6);
                    txt_Tag.Text = "";
                }
                else
                {
                    DataSet Species = sp.getSpeciesBreedinginfo(200405);
                    BindData(Species);
                }
            }
        }



        protected void Button4_Click(object sender, EventArgs e)
        {
            // Rows counts only the bound page, so zero rows means the last bind returned nothing.
            if (GridView1.Rows.Count == 0)
            {
                Response.Write("<script>alert('没有查找到数据,无法导出！')</script>");
            }
            else
            {
                // The short date text can contain '/', which UrlEncode in export turns into %2f.
                export("application/ms-excel", "本地厨帮人员" + DateTime.Now.ToShortDateString() + ".xls");
            }
        }
        /// <summary>
        /// The empty override skips the check that a control renders inside a server form, which
        /// GridView1.RenderControl in export would otherwise fail.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {

        }
        public void export(string fileType, string fileName)
        {
            // Paging is turned off and the full list is rebound, so the file holds every record
            // from sp.getSpeciesBreedinginfo(200405), whatever page or search was showing.
            GridView1.AllowPaging = false;
            DataSet ds = sp.getSpeciesBreedinginfo(200405);
            GridView1.DataSource = ds; GridView1.DataBind();

            // This replaces link buttons, drop-down lists and check boxes with Literal text so the
            // file holds plain values. It also hides columns 0, 7, 8 and 10.
            DisableControls(GridView1);//excel导出控件设置

            Response.ClearContent();
            // The file name is UTF-8 URL-encoded for the header, while the body is written as
            // GB2312.
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8).ToString());
            Response.ContentType = fileType;

            Response.Charset = "GB2312";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");

            this.EnableViewState = false;

            System.IO.StringWriter tw = new System.IO.StringWriter();

            HtmlTextWriter hw = new HtmlTextWriter(tw);

            GridView1.RenderControl(hw);

            // mso-number-format:\@ is the Excel style that marks a cell as text; here it applies
            // to elements with class td.
            string style = @"<style> .td { mso-number-format:\@; } </style> ";
            Response.Write(style);
            Response.Write(tw.ToString());
            GridView1.AllowPaging = true;

            // Response.End stops the page at this point, so only the style and the table reach the
            // client.
            Response.End();
        }

        private void DisableControls(Control gv)
        {
            LinkButton lb = new LinkButton();
            Literal l = new Literal();
            String name = String.Empty;

            //设置是否显示列
            GridView1.Columns[0].Visible = false;//序号
            GridView1.Columns[7].Visible = false;
            GridView1.Columns[8].Visible = false;
            GridView1.Columns[10].Visible = false;

            // Walks the control tree recursively. A matching control is swapped for a Literal at
            // the same index, so the count stays the same, and the Literal has no children to
            // descend into.
            for (int i = 0; i < gv.Controls.Count; i++)
            {
                l = new Literal();
                if (gv.Controls[i].GetType() == typeof(LinkButton))
                {
                    l.Text = (gv.Controls[i] as LinkButton).Text;
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                else if (gv.Controls[i].GetType() == typeof(DropDownList))
                {
                    // Each drop-down must have a selected item, or reading its Text throws.
                    l.Text = (gv.Controls[i] as DropDownList).SelectedItem.Text;
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                else if (gv.Controls[i].GetType() == typeof(CheckBox))
                {
                    l.Text = (gv.Controls[i] as CheckBox).Checked ? "True" : "False";
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                if (gv.Controls[i].HasControls())
                {
                    DisableControls(gv.Controls[i]);
                }
            }
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Deletes the row whose DataKeys value belongs to the clicked row; e.RowIndex indexes
            // the rows of the current page only. The full list is then reloaded.
            try//并添加错误提示
            {
                string sql = "delete from en_info where en_id=@en_id";
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@en_id", Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value));
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                plantingds = sp.getSpeciesBreedinginfo(200405);
                BindData(plantingds);
            }
            catch (Exception ex)
            {
                // A failure in the open, the delete or the reload writes the message and ends the
                // response, so the page is not rendered.
                Response.Write("数据库错误，错误原因：" + ex.Message);
                Response.End();
            }

        }
        #region 分页
        /// <summary>
        /// Declared static, but the value lives in the current user's session under one fixed key.
        /// Reading it before any bind stores and returns an empty DataSet.
        /// </summary>
        private static DataSet plantingds
        {
            get
            {
                DataSet ds = HttpContext.Current.Session["BenDiBangChu.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["BenDiBangChu.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["BenDiBangChu.plantingds"] = value;
            }
        }

        protected void lkbfirst_Click(object sender, EventArgs e)
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }
        protected void lkbback_Click(object sender, EventArgs e)
        {
            // Steps one page from the label's value. BindData clamps a value past the last page,
            // and the back link is disabled on page 1.
            lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
            BindData(plantingds);
        }
        protected void lkbnext_Click(object sender, EventArgs e)
        {
            lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
            BindData(plantingds);
        }
        protected void lkbend_Click(object sender, EventArgs e)
        {
            // lbcount holds the page count set by the last bind.
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }
        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // The pattern accepts only positive integers without leading zeros, e.g. "3" but not
            // "0", "03" or "-1". A number beyond int range still passes the pattern and makes
            // Convert.ToInt32 throw.
            if (System.Text.RegularExpressions.Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
            {
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
                    BindData(plantingds);
                }
                else
                {
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('不能超出总页面！');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>alert('请正确输入！');</script>");
            }
            // The box is cleared whether or not the jump happened.
            txtgo.Text = "";
        }
        #endregion
    }
}

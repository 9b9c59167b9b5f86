/*
 * Lists the records for the type query value in a GridView with a hand-built pager. It supports
 * search, single and ticked-row deletion, and export of the whole current result as HTML that
 * Excel opens. The current result set is kept in session under jlxs_plantingds through the
 * plantingds property. BindData stores every set it binds, and the pager, delete and export
 * handlers read that set back, so they work on the last search. Page numbers live as text in the
 * lbnow and lbcount labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Collections;
using Mis.DBUtility;

namespace Mis.Web.Admin.Modubles.Demo.酒类销售台账
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        Mis.BLL.jiuleixiaoshou jlxs = new Mis.BLL.jiuleixiaoshou();
        DataSet plantingds
        {
            // An empty or expired session yields a DataSet with no tables, on which BindData's
            // Tables[0] throws.
            get { return (Session["jlxs_plantingds"] as DataSet) ?? new DataSet(); }
            set { Session["jlxs_plantingds"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataSet ds = jlxs.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                BindData(ds);
                // The browser confirm dialog cancels the delete postback when the user declines.
                btn_Delete.Attributes.Add("onclick", "return confirm('确认删除?')");
            }
        }

        /// <summary>
        /// Turns a star count into that many ☆ characters; for example, "3" gives "☆☆☆". Zero or a
        /// negative count gives an empty string, and non-numeric text throws FormatException.
        /// </summary>
        public string stars(string stars)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Convert.ToInt32(stars); i++)
            {
                sb.Append("☆");
            }
            return sb.ToString();

        }

        /// <summary>
        /// Runs for every row but changes only data rows. Each one gets hover highlighting, an edit
        /// button in column 10, the archive date cut to yyyy-MM-dd, a showDetail call on the detail
        /// link, and its star count drawn as ☆ marks. All of these take the row's id from the
        /// lben_id label.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region 行变色

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // currentcolor is a page-wide script variable that holds the row's color so
                // onmouseout can restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");

                // Setting a cell's Text removes the controls it held, so column 10 renders only
                // this HTML button.
                e.Row.Cells[10].Text = "<input type='button' id=\"modify1\"  class=\"button\" onclick=\"edit('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')\"  value=\"修改\"/>";

            }
            #endregion
            // The label holds the bound date as text, which is parsed and rewritten without the
            // time; an empty label makes Convert.ToDateTime throw.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.Cells[9].FindControl("Lab_archive_date")).Text = Convert.ToDateTime(((Label)e.Row.Cells[9].FindControl("Lab_archive_date")).Text).ToString("yyyy-MM-dd");
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((LinkButton)e.Row.Cells[2].FindControl("LinkButton1")).Attributes.Add("onclick", " showDetail('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')");
                ((Label)e.Row.Cells[9].FindControl("Lab_stars")).Text = stars(((Label)e.Row.Cells[9].FindControl("Lab_stars")).Text);
            }

        }

        #region 导出
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Rows.Count counts only the rows on the current grid page, while Export rebinds the
            // full session set.
            if (GridView1.Rows.Count == 0)
            {
                Response.Write("<script>alert('没有查找到数据,无法导出！')</script>");
            }
            else
            {
                // The file name carries the server-culture short date and is URL-encoded in
                // Export.
                Export("application/ms-excel", "酒类销售台账基本信息" + System.DateTime.Now.ToShortDateString() + ".xls");
            }
        }

        /// <summary>
        /// Left empty so RenderControl can render GridView1 outside the page's form during export;
        /// the base check would throw HttpException.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {

        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="fileType">全称，如“application/ms-excel”</param>
        /// <param name="fileName">全称，如“test.xls”</param>
        public void Export(string fileType, string fileName)
        {
            // The full session DataSet is bound, not the paged source. AllowPaging is off while
            // rendering and is turned back on afterwards.
            GridView1.DataSource = plantingds; GridView1.DataBind();
            DisableControls(this.GridView1);

            GridView1.AllowPaging = false;

            // Anything already buffered is discarded, so the download holds only the style block
            // and the table HTML.
            Response.ClearContent();
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8).ToString());
            Response.ContentType = fileType;
            //解决EXCEL乱码
            Response.Charset = "GB2312";
            // The body uses GB2312 while the header's file name is UTF-8 URL-encoded.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            EnableViewState = false;
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
            GridView1.RenderControl(htmlWriter);
            // mso-number-format:\@ tells Excel to keep cells of class td as text rather than
            // converting them to numbers.
            string style = @"<style> .td { mso-number-format:\@; } </style> ";
            Response.Write(style);
            Response.Write(stringWriter.ToString());
            GridView1.AllowPaging = true;
            // Response.End stops the page here by throwing ThreadAbortException, so no normal page
            // output follows the table.
            Response.End();
        }

        /// <summary>
        /// Walks the control tree depth-first and swaps each LinkButton, DropDownList and CheckBox
        /// for a Literal holding its text, selected text, or True/False, so the export shows plain
        /// values. The column hiding runs inside the loop, so it happens only when gv has children.
        /// </summary>
        private void DisableControls(Control gv)
        {
            for (int i = 0; i < gv.Controls.Count; i++)
            {
                Literal l = new Literal();
                //隐藏操作列
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[9].Visible = false;
                GridView1.Columns[10].Visible = false;
                GridView1.Columns[11].Visible = false;

                if (gv.Controls[i].GetType() == typeof(LinkButton))//转换LinkButton为L'iteral
                {
                    l.Text = (gv.Controls[i] as LinkButton).Text;
                    // Remove followed by AddAt(i) keeps the replacement at the same index, so the
                    // loop index stays valid.
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                else if (gv.Controls[i].GetType() == typeof(DropDownList))//转换DropDownList为Literal
                {
                    // SelectedItem is null for a list with no items, and this line then throws.
                    l.Text = (gv.Controls[i] as DropDownList).SelectedItem.Text;
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                else if (gv.Controls[i].GetType() == typeof(CheckBox))//转换CheckBox为Literal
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
        #endregion

        #region 功能按钮
        #region 删除记录
        /// <summary>
        /// For a "dele" command, deletes the record whose id arrives as CommandArgument. It then
        /// reloads the full list for type, dropping any search filter, and rebinds. Nothing changes
        /// when the delete returns 0.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "dele")
            {
                if (jlxs.delSpeciesBreedinginfo(Convert.ToInt32(e.CommandArgument)) > 0)
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);
                    plantingds = jlxs.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    BindData(plantingds);
                }
            }
        }
        #endregion
        #endregion

        #region 绑定数据表
        /// <summary>
        /// 绑定数据表 添加分页功能
        /// </summary>
        public void BindData(DataSet ds)
        {
            // Every bound set is saved to session first, so later pager clicks and exports use the
            // same rows.
            plantingds = ds;
            lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();

            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ds.Tables[0].DefaultView;
            pds.PageSize = 10;
            pds.AllowPaging = true;
            // PageCount comes from the row count at 10 per page; for example, 23 rows give 3
            // pages.
            lbcount.Text = pds.PageCount.ToString();

            // Clamps the page when the new set is shorter; for example, page 3 after a search that
            // returns 2 pages becomes page 2.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int currentpageindex = Convert.ToInt32(lbnow.Text);
            // The labels hold 1-based page numbers, while CurrentPageIndex is 0-based.
            currentpageindex--;
            pds.CurrentPageIndex = currentpageindex;

            //判断是否有上一页,如果有button就可以点击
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

            //判断是否有下一页,如果有button就可以点击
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

            // Runs last, so with a single page it overrides both checks above and leaves only the
            // first-page button enabled.
            if (pds.PageCount == 1)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = false;
                lkbnext.Enabled = false;
                lkbend.Enabled = false;
            }
            GridView1.DataSource = pds;
            GridView1.DataBind();
        }
        #endregion

        #region 查询
        protected void btn_Select_Click(object sender, EventArgs e)
        {
            // Searches on the field chosen in ddl_choice with the typed text, limited to type. The
            // search box is cleared afterwards, but the filtered set stays in session for paging.
            DataSet ds = jlxs.fuzzyQuery(ddl_choice.SelectedValue.ToString(), txt_Tag.Text, Convert.ToInt32(Request.QueryString["type"]));
            BindData(ds);
            txt_Tag.Text = "";
        }
        #endregion

        #region 分页
        protected void lkbfirst_Click(object sender, EventArgs e)//第一页
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }

        protected void lkbback_Click(object sender, EventArgs e)//上一页
        {
            // No lower bound is checked here; BindData disables this link on page 1.
            lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
            BindData(plantingds);
        }

        protected void lkbnext_Click(object sender, EventArgs e) //下一页
        {
            lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
            BindData(plantingds);

        }

        protected void lkbend_Click(object sender, EventArgs e) //最末一页
        {
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }
        #endregion


        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Only whole numbers from 1 upward pass; for example, "0", "-2" or "2a" get the input
            // alert, and 7 when lbcount is 5 gets the range alert.
            if (System.Text.RegularExpressions.Regex.IsMatch(txtgo.Text, "^[1-9]\\d*$"))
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
            txtgo.Text = "";
        }



        //GridView中CheckBox事件
        protected void btn_Delete_Click(object sender, EventArgs e)
        {
            int Check = 0;

            // Only rows on the current grid page can be ticked and deleted.
            foreach (GridViewRow row in GridView1.Rows)
            {
                int bl = 0;
                if (((CheckBox)row.FindControl("CheckBox2")).Checked == true)
                {
                    Check = Check + 1;

                    int ID = Convert.ToInt32(((Label)row.Cells[1].FindControl("lben_id")).Text);
                    bl = jlxs.delSpeciesBreedinginfo(ID);


                }
                // After each successful delete, the full list for type is reloaded into session,
                // replacing any search result. Registering under the same MsgBox key again is
                // ignored, so only one success alert shows.
                if (bl > 0)
                {
                    plantingds = jlxs.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);
                }
            }

            // Rebinds from the session set even when nothing was deleted.
            BindData(plantingds);
            if (Check == 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('请选择要删除的行！')", true);
            }


        }

    }
}

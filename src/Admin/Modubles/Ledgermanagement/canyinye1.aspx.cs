/*
 * List page for records returned by getSpeciesBreedinginfo with five fixed codes, showing 10 rows
 * per page through a PagedDataSource. The label lbnow holds the current page number, and lbcount
 * holds the page total. The result set being shown is kept in Session under
 * "canyinye1.plantingds", so paging, page jumps and export rebind from it without querying again.
 * A search replaces it with a fuzzyQuery result, and deleting reloads the full unfiltered list.
 * Row binding adds client-side edit, detail and hover script plus star text, and the export
 * renders the whole stored set to an Excel download.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Mis.BLL;
using System.Data;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class canyinye1 : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object used for the list query, search and deletes.
        /// </summary>
        canyin cy = new Mis.BLL.canyin();
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // bind stores the full list in session and binds it unpaged; BindData then rebinds
                // the same query through the paged view that users actually see.
                bind();
                DataSet ds = cy.getSpeciesBreedinginfo(200402, 20040101, 20040102, 20040103, 20040104);
                BindData(ds);

            }
        }
        #region 显示所有数据

        public void bind()
        {
            DataSet ds = cy.getSpeciesBreedinginfo(200402, 20040101, 20040102, 20040103, 20040104);
            // Stored before binding so the paging and export handlers work from this set on later
            // postbacks.
            plantingds = ds;
            try
            {
                GridView1.DataSource = ds;
                GridView1.DataBind();
            }
            catch (Exception ex)
            {
                // A binding failure writes the exception message and ends the response, so nothing
                // else renders.
                Response.Write("数据库错误，错误原因：" + ex.Message);
                Response.End();
            }
        }
        #endregion
        #region 按条件搜索数据（暂时不显示，用javascript的遍历显示，以实现单击表头排序）
        private static DataSet das = new DataSet();
       

        /// <summary>
        /// Static, but the value lives in the current user's session. The getter stores and returns
        /// a new empty DataSet when the key is absent, so it never returns null.
        /// </summary>
        private static DataSet plantingds
        {
            get
            {
                DataSet ds = HttpContext.Current.Session["canyinye1.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["canyinye1.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["canyinye1.plantingds"] = value;
            }
        }

        #endregion

        #region ******分页  *************
        /// <summary>
        /// Saves ds as the current set, then pages its first table. Example: 23 rows give PageCount
        /// 3; lbnow "5" is clamped to 3, so CurrentPageIndex is 2, back stays enabled and next is
        /// disabled. Only the upper bound is clamped here: the lower bound depends on lkbback being
        /// disabled on page 1.
        /// </summary>
        public void BindData(DataSet ds)
        {
            plantingds = ds;
            lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ds.Tables[0].DefaultView;
            pds.PageSize = 10;
            pds.AllowPaging = true;
            lbcount.Text = pds.PageCount.ToString();
            // Keeps the page number in range after the set shrinks, as after a delete or a
            // narrower search.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int index;
            index = Convert.ToInt32(lbnow.Text);
            index--;
            pds.CurrentPageIndex = index;
            if (Convert.ToInt32(lbnow.Text) == 1)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = false;
                lkbnext.Enabled = true;
                lkbend.Enabled = true;
            }
            else
                lkbback.Enabled = true;

            // On the last page, next is disabled; the single-page rule below overrides both the
            // first-page and last-page settings.
            if (Convert.ToInt32(lbnow.Text) == pds.PageCount)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = true;
                lkbnext.Enabled = false;
                lkbend.Enabled = true;
            }
            else
                lkbnext.Enabled = true;

            // With one page, only "first" stays enabled.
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

        protected void lnkenid_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Each navigation handler only changes lbnow and rebinds the session set; BindData then
        /// clamps the number and sets the link states.
        /// </summary>
        protected void lkbfirst_Click(object sender, EventArgs e)
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }

        protected void lkbback_Click(object sender, EventArgs e)
        {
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
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }

        #endregion


        /// <summary>
        /// For data rows, the id text in the len_id label of cell 1 feeds both client calls. Cell
        /// 10 is replaced by a button calling canyinupdate(id), and the name link calls
        /// canyinxinxi(id). The star count is turned into symbols with xingji.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {


            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[10].Text = "<input type='button' id=\"modify\"  class=\"button\" onclick=\"canyinupdate('" + ((Label)e.Row.Cells[1].FindControl("len_id")).Text + "')\"  value=\"修改\"/>";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((LinkButton)e.Row.Cells[2].FindControl("Lab_en_name")).Attributes.Add("onclick", "canyinxinxi('" + ((Label)e.Row.Cells[1].FindControl("len_id")).Text + "')");
                ((Label)e.Row.Cells[7].FindControl("Labstars")).Text = xingji(((Label)e.Row.Cells[7].FindControl("Labstars")).Text);
            }
            //颜色
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Keeps the row's previous background in the page-global currentcolor so that
                // onmouseout can restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");
            }
        }

        /// <summary>
        /// Branches on the selected item's display text, not its value. "全部" searches even with an
        /// empty box; the other categories alert when txt_Tag is empty. The emptiness test runs
        /// before trimming, so input of only spaces passes and reaches fuzzyQuery as an empty
        /// string. Results replace the session set through BindData.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {

            DataSet dd1;
            if (ddlchaxuntiaojian.SelectedItem.Text == "全部")
            {
                dd1 = cy.fuzzyQuery("全部", txt_Tag.Text.ToString().Trim());
                BindData(dd1);
            }
            else if (ddlchaxuntiaojian.SelectedItem.Text == "名称")
            {
                if (txt_Tag.Text == "")
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请输入搜索内容！');</script>");

                }
                else
                {
                    dd1 = cy.fuzzyQuery("名称", txt_Tag.Text.ToString().Trim());
                    BindData(dd1);
                }
            }


            else if (ddlchaxuntiaojian.SelectedItem.Text == "地址")
            {
                if (txt_Tag.Text == "")
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请输入搜索内容');</script>");
                }
                else
                {
                    dd1 = cy.fuzzyQuery("地址", txt_Tag.Text.ToString().Trim());
                    BindData(dd1);
                }
            }

            else if (ddlchaxuntiaojian.SelectedItem.Text == "负责人")
            {
                if (txt_Tag.Text == "")
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请输入搜索内容');</script>");
                }
                else
                {
                    dd1 = cy.fuzzyQuery("负责人", txt_Tag.Text.ToString().Trim());
                    BindData(dd1);
                }
            }

            else if (ddlchaxuntiaojian.SelectedItem.Text == "许可证编号")
            {
                if (txt_Tag.Text == "")
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请输入搜索内容');</script>");
                }
                else
                {
                    dd1 = cy.fuzzyQuery("许可证编号", txt_Tag.Text.ToString().Trim());
                    BindData(dd1);
                }
            }


            else if (ddlchaxuntiaojian.SelectedItem.Text == "建档时间")
            {
                if (txt_Tag.Text == "")
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请输入搜索内容');</script>");
                }
                else
                {
                    dd1 = cy.fuzzyQuery("建档时间", txt_Tag.Text.ToString().Trim());
                    BindData(dd1);
                }
            }

            else if (ddlchaxuntiaojian.SelectedItem.Text == "备注")
            {
                if (txt_Tag.Text == "")
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请输入搜索内容');</script>");
                }
                else
                {
                    dd1 = cy.fuzzyQuery("备注", txt_Tag.Text.ToString().Trim());
                    BindData(dd1);
                }
            }

            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请选择你要查询的类型');</script>");
            }
        }


        #region 导出excel
        //导出Excel按钮
        protected void Button4_Click(object sender, EventArgs e)
        {
            // GridView1.Rows counts only the rows on the current page, so an empty page blocks
            // export even though ToExcel would use the whole stored set.
            if (GridView1.Rows.Count == 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('没有查找到数据,无法导出！')</script>");
            }
            else
            {
                ToExcel();
            }
        }

        //把GridView中的数据存储为Excel
        public void ToExcel()
        {
            // The date stamp is yyyyMMdd. The name is URL-encoded as UTF-8 for the header, while
            // the body is sent as GB2312.
            string fileName = "本地餐饮企业报表" + DateTime.Now.ToString("yyyyMMdd") + ".xls";//客户端保存的文件名 
            string style = "<style> .text { mso-number-format:/@; } </style> ";
            // Paging is turned off and the grid is bound to the whole session set, so every row is
            // rendered, not only the visible page.
            GridView1.AllowPaging = false;
            GridView1.DataSource = plantingds;
            this.DataBind();
            // Interactive controls become plain text before rendering, so the sheet holds values
            // rather than links or inputs.
            DisableControls(GridView1);
            fileName = HttpUtility.UrlEncode(fileName, Encoding.UTF8);
            Response.Clear();
            Response.ContentEncoding = Encoding.GetEncoding("GB2312");
            Response.ContentType = "application/excel";
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            StringWriter tw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);
            // The grid is rendered to a string and written after the style block; Response.End
            // then finishes the download.
            GridView1.RenderControl(hw);
            Response.Write(style);
            Response.Write(tw);
            Response.End();
            GridView1.AllowPaging = true;
        }
        /// <summary>
        /// Left empty so that calling RenderControl on the grid outside the page's server form does
        /// not throw the usual HttpException.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }
        /// <summary>
        /// Walks the control tree recursively. Each LinkButton, DropDownList or CheckBox is
        /// replaced, at the same index, by a Literal holding its text, its selected text or
        /// "True"/"False". Columns 0, 9 and 10 are hidden on every pass.
        /// </summary>
        private void DisableControls(Control gv)
        {
            LinkButton lb = new LinkButton();
            Literal l = new Literal();
            string name = String.Empty;
            for (int i = 0; i < gv.Controls.Count; i++)
            {
                l = new Literal();
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[9].Visible = false;
                GridView1.Columns[10].Visible = false;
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
                    l.Text = (gv.Controls[i] as CheckBox).Checked ? "True" : "False";
                    gv.Controls.Remove(gv.Controls[i]);
                    gv.Controls.AddAt(i, l);
                }
                // The recursion reaches controls nested in cells and templates, as well as the
                // Literals just inserted, which have no children.
                if (gv.Controls[i].HasControls())
                {
                    DisableControls(gv.Controls[i]);
                }
            }
        }
        #endregion


        #region 点击删除链接执行删除操作
        //点击删除链接执行删除操作
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            // "Del" carries the record id in CommandArgument. On success the full list is
            // reloaded, so any active search filter is dropped.
            if (e.CommandName == "Del")
            {
                if (cy.delSpeciesBreedinginfo(Convert.ToInt32(e.CommandArgument)) > 0)
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('删除成功！');window.returnValue=1;window.close();</script>");
                    bind();
                    BindData(plantingds);
                }
            }
        }
        #endregion


        #region 复选框删除
        /// <summary>
        /// Deletes every checked row by its len_id value; i counts the checked rows. Success alerts
        /// are all registered under the same type and empty key, so at most one is emitted. The
        /// full list is then reloaded, and with nothing checked a prompt asks the user to select
        /// rows.
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            int i = 0;
            foreach (GridViewRow dr in GridView1.Rows)
            {
                int count = 0;
                if (((CheckBox)dr.FindControl("CheckBox2")).Checked == true)
                {
                    i = i + 1;
                    int en_id = Convert.ToInt32(((Label)dr.Cells[1].FindControl("len_id")).Text);
                    count = cy.delSpeciesBreedinginfo(en_id);
                }
                if (count > 0)
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('删除成功！');window.returnValue=1;window.close();</script>");
                }
            }
            bind();
            BindData(plantingds);
            if (i == 0)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请选择要删除的行！');window.returnValue=1;window.close();</script>");
            }

        }
        #endregion

        protected void ddlchaxuntiaojian_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Tests the item value "all", whereas the search tests the display text; clearing and
            // disabling the box matches the "全部" search, which needs no input.
            if (ddlchaxuntiaojian.SelectedValue == "all")
            {
                txt_Tag.Text = "";
                txt_Tag.Enabled = false;
            }
            else
            {
                txt_Tag.Enabled = true;
            }
        }

        /// <summary>
        /// Accepts only positive integers without a leading zero ("05" and "0" fail) that do not
        /// exceed lbcount. Messages go through ScriptManager so they appear during partial
        /// postbacks of UpdatePanel1. The box is cleared in every case.
        /// </summary>
        protected void lkbgo_Click(object sender, EventArgs e)
        {
            if (Regex.IsMatch(txtgo.Text, "^[1-9]\\d*$"))
            {
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
                    BindData(plantingds);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(UpdatePanel1, this.GetType(), "MsgBox", "alert('不能超出总页面')", true);
                }
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(UpdatePanel1, this.GetType(), "MsgBox", "alert('输入的值必须为正整数！')", true);
            }
            txtgo.Text = "";
        }
        /// <summary>
        /// Returns one ☆ per unit of the numeric text: "3" gives "☆☆☆", while "0" or a negative
        /// value gives an empty string. Non-numeric text throws FormatException from
        /// Convert.ToInt32.
        /// </summary>
        public string xingji(string stars)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < Convert.ToInt32(stars); i++)
            {
                sb.Append("☆");
            }
            return sb.ToString();
        }

    }
}

/*
 * Lists the records for the query-string "type" in a hand-paged GridView, with search, deletion by
 * checkbox or by row command, and a spreadsheet export. The current DataSet is kept in Session
 * through plantingds. BindData is the main way data reaches the grid: it stores the set there,
 * pages it ten rows at a time by the page number held in lbnow, and enables or disables the
 * first/back/next/end links. The paging, jump, search and delete handlers only change lbnow or
 * fetch a new set, then call BindData. Row events hide columns, attach the client-side show1/show2
 * calls and turn star counts into ☆ characters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.BLL;
using Mis.DAL;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class NonJiaLetaizhang : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so it is read once when the type is initialized and shared by every request.
        /// </summary>
        static string strCon = Mis.DBUtility.SqlServerHelper.connectionString;
        /// <summary>
        /// Although the property is static, each user gets their own DataSet because it is stored
        /// in that user's Session. When the session holds nothing, it reloads from the business
        /// layer; a missing "type" query value converts to 0.
        /// </summary>
        private static DataSet plantingds
        {
            get
            {
                DataSet ds = HttpContext.Current.Session["NonJiaLetaizhang.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new Mis.BLL.NonJiaLetaizhang().getSpeciesBreedinginfo(Convert.ToInt32(HttpContext.Current.Request.QueryString["type"]));
                    HttpContext.Current.Session["NonJiaLetaizhang.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["NonJiaLetaizhang.plantingds"] = value;
            }
        }
        /// <summary>
        /// Both fields are instances of the same business class: njltz is used for deletes and the
        /// reloads that follow, sbobj for the first load and the search.
        /// </summary>
        private Mis.BLL.NonJiaLetaizhang njltz = new Mis.BLL.NonJiaLetaizhang();
        private Mis.BLL.NonJiaLetaizhang sbobj = new Mis.BLL.NonJiaLetaizhang();

        /// <summary>
        /// GridView1.Rows holds only the rows bound for the current page, so "select all" ticks at
        /// most the ten rows that are shown.
        /// </summary>
        protected void SelectAll(object sender, EventArgs e)//这是Gridview的全选框的实现方法
        {
            //下面这句代码用于从GridView的HeaderRow中获取全选框（CheckBoxHead为全选框控件模板的ID）的状态。
            bool checkAll = ((CheckBox)GridView1.HeaderRow.Cells[0].FindControl("CheckBoxHead")).Checked;


            foreach (GridViewRow row in GridView1.Rows)
            {
                //下面的代码将获取前台模板控件的ID的控件，位单选框CheckBoxItem，设置全选框与它为相同的选中状态
                ((CheckBox)row.Cells[0].FindControl("CheckBoxItem")).Checked = checkAll;
            }
        }

        /// <summary>
        /// Repeats ☆ once per unit of the numeric text, so "3" gives "☆☆☆" and "0" or a negative
        /// number gives an empty string. Text that is not numeric throws a FormatException.
        /// </summary>
        public string stars(string stars)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < Convert.ToInt32(stars); i++)
            {
                str.Append("☆");
            }
            return str.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The confirm runs in the browser before the postback; choosing Cancel returns false
            // and the delete click never reaches the server.
            btn_shanchu.Attributes.Add("onclick", "return confirm('你确定要删除这些记录吗？')");
            if (!IsPostBack)
            {
                // The database is read only on the first request. Later postbacks page through the
                // copy that BindData saved in Session.
                DataSet dr = sbobj.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                BindData(dr);
                // This binds the grid again to the PagedDataSource that BindData has just
                // assigned.
                BindGrid();
            }
        }
        private void BindGrid()//重新刷新GridView控件
        {
            GridView1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)//查询按钮
        {
            // The search result replaces the session DataSet, so later paging and the export work
            // on the filtered rows. lbnow is not reset here, but BindData lowers it when the
            // result has fewer pages.
            DataSet dr = sbobj.fuzzyQuery(ddlchaxuntiaojian.SelectedValue.ToString(), txt_Tag.Text, Convert.ToInt32(Request.QueryString["type"]));
            BindData(dr);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Truncates and marks the cut, for example ("abcdef", 4) gives "abcd..." while a string of
        /// four or fewer characters comes back unchanged. A null string throws.
        /// </summary>
        public string SubStr(string sString, int nLeng)
        {
            //字符串截取函数
            //判断是否需要截取 
            if (sString.Length <= nLeng)
            {
                return sString;
            }
            //截取 
            string sNewStr = sString.Substring(0, nLeng);
            sNewStr = sNewStr + "...";
            return sNewStr;
        }

        /// <summary>
        /// t1 counts the ticked rows so that the "please select" alert appears only when nothing
        /// was ticked.
        /// </summary>
        protected void btn_shanchu_Click(object sender, EventArgs e)
        {
            int t1 = 0;
            int total = 0;
            foreach (GridViewRow row in GridView1.Rows)
            {
                // total is reset for every row, so the list is reloaded only right after a row
                // whose delete reported at least one affected record.
                total = 0;
                if (((CheckBox)row.FindControl("CheckBoxItem")).Checked)
                {
                    t1++;
                    // The id comes from the lal_id label in cell 1. RowCreated hides that cell
                    // only on the server side, so the label is still in the control tree and keeps
                    // its text.
                    int n1 = Convert.ToInt32(((Label)row.Cells[1].FindControl("lal_id")).Text); ;
                    total = njltz.delSpeciesBreedinginfo(n1);
                }
                if (total > 0)
                {
                    plantingds = njltz.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);
                }
            }
            // Reading plantingds here returns the reloaded set if any delete succeeded, or
            // otherwise the unchanged session copy. BindData then lowers lbnow if the current page
            // no longer exists.
            BindData(plantingds);
            if (t1 == 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('请选择要删除的行！')", true);
            }
        }
        /// <summary>
        /// Binds the whole session DataSet instead of the current PagedDataSource page, and writes
        /// the rendered grid HTML as an attachment with a spreadsheet content type.
        /// </summary>
        public void ToExcel()
        {
            string fileName = "本地农家乐报表" + DateTime.Now.ToString("yyyyMMdd") + ".xls";
            string style = @"<style> .text { mso-number-format:/@; } </style> ";// 输出Excel的格式
            GridView1.DataSource = plantingds; GridView1.DataBind();
            DisableControls(this.GridView1);
            GridView1.AllowPaging = false;
            //当你点击导出时，浏览器会跳出一个  
            //让你选择“打开”或“保存”的下拉框。  
            //点击“打开”是在浏览器在打开excel，点击保存则会提示下载。  
            //不论是打开和保存，都是excel。  
            fileName = HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8);
            Response.Clear();
            // The body is sent as GB2312 so that the spreadsheet program reads the Chinese text
            // correctly.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.ContentType = "application/excel";
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            StringWriter sw = new StringWriter();
            HtmlTextWriter htw = new HtmlTextWriter(sw);
            GridView1.RenderControl(htw);
            Response.Write(style);
            Response.Write(sw);
            // Response.End stops the page here, so nothing of the normal page output is added
            // after the grid HTML.
            Response.End();
            GridView1.AllowPaging = true;
        }
        /// <summary>
        /// Left empty to skip the check that a control renders inside a server form. RenderControl
        /// on GridView1 in ToExcel needs this.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {

        }
        /// <summary>
        /// Walks the control tree recursively and puts a Literal holding the visible text in place
        /// of each LinkButton, DropDownList and CheckBox. The export then holds plain text, and
        /// columns 0, 11 and 12 are hidden.
        /// </summary>
        private void DisableControls(Control gv)
        {
            for (int i = 0; i < gv.Controls.Count; i++)
            {
                Literal l = new Literal();
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[11].Visible = false;
                GridView1.Columns[12].Visible = false;
                if (gv.Controls[i].GetType() == typeof(LinkButton))
                {
                    l.Text = (gv.Controls[i] as LinkButton).Text;

                    gv.Controls.Remove(gv.Controls[i]);

                    // The Literal is inserted at the same index as the control it replaces, so the
                    // cell order is kept.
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

                // After a replacement, Controls[i] is the new Literal, which has no children, so
                // recursion only goes into controls that were left in place.
                if (gv.Controls[i].HasControls())
                {
                    DisableControls(gv.Controls[i]);
                }

            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            ToExcel();
        }

        /// <summary>
        /// For data rows this replaces cell 11 with a button that calls show1 with the row id,
        /// turns the star count into ☆ characters, adds the hover highlight and makes LinkButton2
        /// call show2 with the same id.
        /// </summary>
        protected void GridView1_RowDataBound2(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[11].Text = "<input type='button' id=\"modify\"  class='button' onclick=\"show1('" + ((Label)e.Row.Cells[1].FindControl("lal_id")).Text + "')\"  value=\"修改\"/>";
                ((Label)e.Row.Cells[10].FindControl("Lab_stars")).Text = this.stars(((Label)e.Row.Cells[10].FindControl("Lab_stars")).Text);
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The row's previous background is kept in the page-level script variable
                // currentcolor, and onmouseout restores it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((LinkButton)e.Row.Cells[2].FindControl("LinkButton2")).Attributes.Add("onclick", "show2('" + ((Label)e.Row.FindControl("lal_id")).Text + "')");
            }
        }

        /// <summary>
        /// Hides cells 1, 6 and 9 in the header and in every data row. RowCreated also runs when
        /// rows are rebuilt from view state on postback, so the columns stay hidden.
        /// </summary>
        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[1].Visible = false;
                e.Row.Cells[6].Visible = false;
                e.Row.Cells[9].Visible = false;

            }
        }

        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Accepts only positive integers without leading zeros: "3" passes, while "0", "03"
            // and "-1" are rejected. Digits beyond the Int32 range throw when converted below.
            if (Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
            {
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
                    BindData(plantingds);
                }
                else
                {
                    // The alert is registered through ScriptManager against UpdatePanel1 so that
                    // it still runs when this click is a partial postback.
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
        /// For example, 23 rows give PageCount 3. If lbnow holds "5" it is lowered to "3", and
        /// CurrentPageIndex becomes 2 because the index starts at zero. lbnow must hold numeric
        /// text before the first call.
        /// </summary>
        public void BindData(DataSet ds)
        {
            plantingds = ds;
            lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();
            PagedDataSource po = new PagedDataSource();
            po.DataSource = ds.Tables[0].DefaultView;
            po.PageSize = 10;
            po.AllowPaging = true;
            lbcount.Text = po.PageCount.ToString();
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int nowpage = Convert.ToInt32(lbnow.Text);
            nowpage = nowpage - 1;
            po.CurrentPageIndex = nowpage;

            // On page 1 only "back" is disabled, and on the last page only "next". When there is a
            // single page, back, next and end are all disabled; that check comes last so it
            // overrides the two before it.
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
            if (Convert.ToInt32(lbnow.Text) == po.PageCount)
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
            if (po.PageCount == 1)
            {
                lkbfirst.Enabled = true;
                lkbback.Enabled = false;
                lkbnext.Enabled = false;
                lkbend.Enabled = false;
            }
            GridView1.DataSource = po;
            GridView1.DataBind();
        }
        protected void lnkenid_Click(object sender, EventArgs e)
        {

        }

        protected void lkbfirst_Click(object sender, EventArgs e)
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }

        /// <summary>
        /// Does not check the lower bound itself and relies on BindData having disabled this link
        /// on page 1.
        /// </summary>
        protected void lkbback_Click(object sender, EventArgs e)
        {
            lbnow.Text = Convert.ToString((Convert.ToInt32(lbnow.Text) - 1));
            BindData(plantingds);
        }

        /// <summary>
        /// Likewise relies on BindData having disabled this link on the last page.
        /// </summary>
        protected void lkbnext_Click(object sender, EventArgs e)
        {
            lbnow.Text = Convert.ToString((Convert.ToInt32(lbnow.Text) + 1));
            BindData(plantingds);
        }

        protected void lkbend_Click(object sender, EventArgs e)
        {
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Del")
            {
                // CommandArgument carries the record id. The list is reloaded and rebound only
                // when the delete affected at least one record.
                if (njltz.delSpeciesBreedinginfo(Convert.ToInt32(e.CommandArgument)) > 0)
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);
                    plantingds = njltz.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    BindData(plantingds);
                }
            }
        }
    }
}

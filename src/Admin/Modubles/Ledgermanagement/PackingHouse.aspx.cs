/*
 * Lists packing-house records with search, deletion, paging and an Excel export. Access needs a
 * valid user session, after which UserHandle.InitModule is called. BindData pages whatever DataSet
 * it receives at 10 rows per page. It keeps that DataSet in Session, so the first, previous, next,
 * last and go links can re-page it on later postbacks, using the current-page label lbnow and the
 * page-count label lbcount. RowDataBound adds client actions to each grid row and builds its
 * address by walking three levels of region lookups. Export hides some columns, binds every row
 * unpaged and writes the grid's HTML as an .xls download.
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
using System.Text;
using System.IO;
using Mis.BLL;
using Mis.DAL;
namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class PackingHouse : System.Web.UI.Page
    {
        /// <summary>
        /// The BLL object serves listing, search, delete and region lookups; the DAL object of the
        /// same class name is used only for the per-row lookup in RowDataBound.
        /// </summary>
        Mis.BLL.PackingHouseInFo bll = new Mis.BLL.PackingHouseInFo();


        Mis.DAL.PackingHouseInFo pk = new Mis.DAL.PackingHouseInFo();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The browser asks for confirmation before posting back, and answering no cancels the
            // delete.
            BtnDel.Attributes.Add("onclick", "return confirm('你确定要删除吗？')");
            if (!SessionBox.CheckUserSession())
            {
                Response.Redirect("~/Admin/Login.aspx");
                return;
            }
            UserHandle.InitModule("Mod_Authorized");
            if (!IsPostBack)
            {
                // bind() fills the grid first, but the BindData call that follows rebinds it with
                // the paged view, and that binding is what renders.
                bind();
                DataSet ds = bll.getPHinfo(200202, 20020101, 20020102);
                BindData(ds);
                BtnAdd.Attributes.Add("onclick", "return CheckAdd()");
            }

        }
        /// <summary>
        /// Turns "1" to "5" into that many ☆; any other text, including "" and "6", gives "".
        /// </summary>
        public string star(string s)
        {
            if (s != "")
            {
                if (s == "1")
                    return "☆";
                else if (s == "2")
                    return "☆☆";
                else if (s == "3")
                    return "☆☆☆";
                else if (s == "4")
                    return "☆☆☆☆";
                else if (s == "5")
                    return "☆☆☆☆☆";
            }
            else
                return "";
            return "";
        }
        /// <summary>
        /// Kept in Session under a fixed key, so the static property is still per user. A missing
        /// entry becomes an empty DataSet with no tables, and BindData reads Tables[0], so a real
        /// result must be stored before any paging link is used.
        /// </summary>
        private static DataSet plantingds
        {
            get
            {
                DataSet ds = HttpContext.Current.Session["PackingHouse.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["PackingHouse.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["PackingHouse.plantingds"] = value;
            }
        }
        /// <summary>
        /// Example: 23 rows give PageCount 3; an lbnow of "5" is clamped to "3", CurrentPageIndex
        /// becomes 2, and rows 21–23 are shown.
        /// </summary>
        public void BindData(DataSet ds)
        {
            // Stored so the paging handlers can re-page the same result without querying again.
            plantingds = ds;
            lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();           
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ds.Tables[0].DefaultView;
            pds.PageSize = 10;
            pds.AllowPaging = true;
            lbcount.Text = pds.PageCount.ToString();
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int nowpageindex = Convert.ToInt32(lbnow.Text);
            // lbnow is 1-based, while PagedDataSource.CurrentPageIndex is 0-based.
            nowpageindex--;
            pds.CurrentPageIndex = nowpageindex;
            // The three checks run in order and later ones override earlier ones: page 1 disables
            // back, the last page disables next, and a single page leaves only first enabled.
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
                lkbfirst.Enabled = true; ;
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
                lkbfirst.Enabled = true; ;
                lkbback.Enabled = false;
                lkbnext.Enabled = false;
                lkbend.Enabled = false;
            }
            GridView_PackingHouse.DataSource = pds;
            GridView_PackingHouse.DataBind();
        }
        /// <summary>
        /// Binds the whole result directly, without paging or the count labels; export relies on
        /// this so every row is rendered.
        /// </summary>
        public void bind()
        {
            DataSet ds = bll.getPHinfo(20020101,200202,20020102);
            try
            {
                GridView_PackingHouse.DataSource = ds;
                GridView_PackingHouse.DataBind();
            }
            catch (Exception e)
            {
                // A database error replaces the page with its message and ends the response.
                Response.Write("数据库错误，错误原因：" + e.Message); Response.End();
            }
        }

        protected void GridView_PackingHouse_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The row's color is saved in the client variable currentcolor so that mouseout
                // can restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Cell 8 becomes an edit button passing this row's id, read from the lben_id
                    // label in cell 1, to the client edit function.
                    e.Row.Cells[8].Text = "<input type='button' id=\"modify\" class=\"button\" onclick=\"edit('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')\"  value=\" 修改 \"/>";
                }
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    ((LinkButton)e.Row.Cells[2].FindControl("LnkBname")).Attributes.Add("onclick", "show2('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')");
                }
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Each data row costs one record query plus three region lookups; a 10-row
                    // page makes 40, and the unpaged export makes four per exported row.
                    DataSet ds = pk.getPHByEn_ID(Convert.ToInt32(((Label)e.Row.FindControl("lben_id")).Text));
                    DataSet dsP;
                    string addr;
                    // Each region row's data_type is used as the code of the next region up, so
                    // the three names come from the lowest, middle and top levels; an empty lookup
                    // throws at Rows[0], and nothing here catches it.
                    dsP = bll.getRegionbycode(Convert.ToInt32(ds.Tables[0].Rows[0]["region_id"].ToString()));
                    addr = dsP.Tables[0].Rows[0]["data_name"].ToString();
                    DataSet dsPP;
                    string addrP;
                    dsPP = bll.getRegionbycode(Convert.ToInt32(dsP.Tables[0].Rows[0]["data_type"].ToString()));
                    addrP = dsPP.Tables[0].Rows[0]["data_name"].ToString();
                    DataSet dsPPP;
                    string addrPP;
                    dsPPP = bll.getRegionbycode(Convert.ToInt32(dsPP.Tables[0].Rows[0]["data_type"].ToString()));
                    addrPP = dsPPP.Tables[0].Rows[0]["data_name"].ToString();
                    ((Label)e.Row.FindControl("Lab_addr")).Text = addrPP + addrP + addr;
                }
            }
        }

        /// <summary>
        /// Handles the grid's "Del" command, whose CommandArgument carries the record id.
        /// </summary>
        protected void GridView_PackingHouse_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Del")
                {
                    if (bll.delPHinfo(Convert.ToInt32(e.CommandArgument)) > 0)
                    {
                        Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('删除成功！');</script>");
                        // Rebinding keeps the current page unless it no longer exists; for
                        // example, 11 rows on page 2 become 10 after one delete, so lbnow is
                        // clamped to 1.
                        BindData(bll.getPHinfo(200202, 20020101, 20020102));
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write("数据库错误，错误原因：" + ex.Message); Response.End();
            }
        }
        protected void BtnDel_Click(object sender, EventArgs e)
        {
            int num = 0;
            // Only rows rendered on the current page are checked, so boxes ticked on other pages
            // are never seen.
            foreach (GridViewRow row in GridView_PackingHouse.Rows)
            {
                int count = 0;
                if (((CheckBox)row.FindControl("chkRow")).Checked)
                {
                    num++;
                    int id = Convert.ToInt32(((Label)row.Cells[1].FindControl("lben_id")).Text);
                    count = bll.delPHinfo(id);
                }


                // count is reset for each row; the success script uses the same type and key each
                // time, so it is registered only once however many rows are deleted.
                if (count > 0)
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('删除成功！');</script>");
                }
            }
            // Rebinding always uses the default query, so an active search result is replaced by
            // the default list after deleting.
            BindData(bll.getPHinfo(200202, 20020101, 20020102));
            if (num == 0)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请选择要删除的行！');</script>");
            }
        }
        //---------导出-打包厅 - 开始----------------
        protected void OutPutExcel(object sender, System.EventArgs e)
        {
            // Export is refused when the grid shows no rows.
            if (GridView_PackingHouse.Rows.Count == 0)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('没有查找到数据,无法导出！');</script>");
                return;
            }
            // The date in the file name uses the server culture's short date format.
            this.export("application/ms-excel", "食品生产台账信息" + DateTime.Now.ToShortDateString() + ".xls");
        }
        /// <summary>
        /// Returning without the base check lets RenderControl render the grid outside the page's
        /// form, which export needs.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
            return;
        }
        public void export(string fileType, string fileName)
        {
            // The order matters: columns and paging are set first, then bind() loads every row,
            // and only then is the grid rendered.
            this.DisableControls(GridView_PackingHouse);
            this.bind();
            Response.ClearContent();
            // The file name is URL-encoded as UTF-8 so the Chinese text survives in the header.
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8).ToString());
            Response.ContentType = fileType;
            Response.Charset = "GB2312";
            // The body is sent as GB2312, matching the declared charset.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            this.EnableViewState = false;

            System.IO.StringWriter stringWrite = new System.IO.StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);

            GridView_PackingHouse.RenderControl(htmlWrite);
            // mso-number-format:\@ makes Excel read cells with class td as text, which keeps
            // leading zeros and long digit strings intact.
            string style = @"<style> .td { mso-number-format:\@; } </style> ";
            Response.Write(style);
            Response.Write(stringWrite.ToString());
            GridView_PackingHouse.AllowPaging = true;
            // Ending the response sends only the style and the grid HTML, without the rest of the
            // page.
            Response.End();
        }
        private void DisableControls(Control gv)
        {
            LinkButton lbtn = new LinkButton();
            Literal l = new Literal();

            string name = String.Empty;
            // Switches the page grid to export mode directly: paging is turned off and column
            // visibility is set by index, following the column order in the markup, and an index
            // past the last column throws. Column 8 holds the edit button from RowDataBound, so it
            // is hidden.
            GridView_PackingHouse.AllowPaging = false;
            GridView_PackingHouse.Columns[0].Visible = false;
            GridView_PackingHouse.Columns[1].Visible = true;
            GridView_PackingHouse.Columns[3].Visible = false;
            GridView_PackingHouse.Columns[5].Visible = false;
            GridView_PackingHouse.Columns[6].Visible = false;
            GridView_PackingHouse.Columns[8].Visible = false;
            GridView_PackingHouse.Columns[9].Visible = false;
            GridView_PackingHouse.Columns[10].Visible = true;
            GridView_PackingHouse.Columns[11].Visible = true;
            GridView_PackingHouse.Columns[12].Visible = true;
            GridView_PackingHouse.Columns[13].Visible = true;
            
        }
        //---------导出-打包厅 - 结束------------------
        protected void BtnSelect_Click(object sender, EventArgs e)
        {
            DataSet ds;
            // Indexes 1, 2 and 3 search en_name, en_addr and archive_date; any other choice only
            // shows a prompt.
            if (ddl_choice.SelectedIndex == 1)
            {
                ds = bll.fuzzyQuery("en_name", txt_Tag.Text.ToString().Trim());
                // The result is bound unpaged here, but it is also stored, so the paging links
                // page it later.
                plantingds = ds;
                GridView_PackingHouse.DataSource = ds;
                GridView_PackingHouse.DataBind();
                if (GridView_PackingHouse.Rows.Count == 0)
                {
                    // The message area stays hidden when the search finds nothing.
                    GridViewMsg.Visible = false;

                }
                else
                {
                    GridViewMsg.Visible = true;
                    lbrowcount.Text = GridView_PackingHouse.Rows.Count.ToString();
                    // With 10 rows or fewer there is no second page, so next and last are
                    // disabled.
                    if (GridView_PackingHouse.Rows.Count <=10)
                    { lkbnext.Enabled = false;
                        lkbend.Enabled = false;
                    }
                }
            }
            else if (ddl_choice.SelectedIndex == 2)
            {
                ds = bll.fuzzyQuery("en_addr", txt_Tag.Text.ToString().Trim());
                plantingds = ds;
                GridView_PackingHouse.DataSource = ds;
                GridView_PackingHouse.DataBind();
                if (GridView_PackingHouse.Rows.Count == 0)
                {
                    GridViewMsg.Visible = false;

                }
                else
                {
                    GridViewMsg.Visible = true;
                    lbrowcount.Text = GridView_PackingHouse.Rows.Count.ToString();
                    if (GridView_PackingHouse.Rows.Count <= 10)
                    {
                        lkbnext.Enabled = false;
                        lkbend.Enabled = false;
                    }
                }
            }
            else if (ddl_choice.SelectedIndex == 3)
            {
                ds = bll.fuzzyQuery("archive_date", txt_Tag.Text.ToString().Trim());
                plantingds = ds;
                GridView_PackingHouse.DataSource = ds;
                GridView_PackingHouse.DataBind();
                if (GridView_PackingHouse.Rows.Count == 0)
                {
                    GridViewMsg.Visible = false;

                }
                else
                {
                    GridViewMsg.Visible = true;
                    lbrowcount.Text = GridView_PackingHouse.Rows.Count.ToString();
                    if (GridView_PackingHouse.Rows.Count <= 10)
                    {
                        lkbnext.Enabled = false;
                        lkbend.Enabled = false;
                    }
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请选择你要查询的类型')</script>");
            }
        }
       
        //-----首页-----
        protected void lkbfirst_Click(object sender, EventArgs e)
        {
            // Each paging link sets lbnow and re-pages the stored result; BindData clamps any
            // value above the page count.
            lbnow.Text = "1";
            BindData(plantingds);
        }
        //-----上一页-----
        protected void lkbback_Click(object sender, EventArgs e)
        {
            // BindData disables this link on page 1, which keeps lbnow from going below 1 through
            // the page's own controls.
            lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
            BindData(plantingds);
        }
        //-----下一页-----
        protected void lkbnext_Click(object sender, EventArgs e)
        {
            lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
            BindData(plantingds);
        }
        //-----末页-----
        protected void lkbend_Click(object sender, EventArgs e)
        {
            // lbcount holds the page count from the last BindData call.
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }
        //-----跳转-----
        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Only positive integers without a leading zero pass, so "0", "03" and "-2" are
            // rejected; a digit string beyond the int range throws an OverflowException in
            // Convert.ToInt32.
            if (System.Text.RegularExpressions.Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
            {
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
                    BindData(plantingds);
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "MsgBox", "alert('请正确输入！')", true);
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "MsgBox", "alert('请正确输入！')", true);
            }
            // The box is cleared on every outcome, whether or not the page changed.
            txtgo.Text = "";
        }
    }
}

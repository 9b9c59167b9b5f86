/*
 * Lists accident records in a ten-row paged grid with fuzzy search, single- and multi-row delete,
 * and an Excel-readable HTML export. Listing, search and multi-row delete go through the business
 * object tyjg, and rebinds pass through BindData, which saves the set in the session property
 * plantingds and sets the page labels and navigation links. Single-row delete and the export query
 * the accident_info table directly with ADO.NET, through the con and cmd fields and the connection
 * string from SqlServerHelper. Export hides column 0 and columns 2–20, shows columns 21–37, binds
 * every row unpaged, renders the grid to a string and ends the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using Mis.Lib.Helpers;
using System.Resources;
using Mis.Lib.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mis.BLL;
using Mis.Model;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
     public partial class SafetyAccidentRe : System.Web.UI.Page
    {
        /// <summary>
        /// Reassigned by each direct database operation. A handler uses one connection at a time.
        /// </summary>
        SqlConnection con;
        SqlCommand cmd;
         /// <summary>
         /// Kept in the user's session, so it outlives the request; paging handlers rebind from it,
         /// and BindData replaces it with whatever set it is given.
         /// </summary>
         private static DataSet plantingds
         {
             get
             {
                 // When the session has no set, an empty one is created and stored, so the getter
                 // never returns null.
                 DataSet ds = HttpContext.Current.Session["SafetyAccidentRe.plantingds"] as DataSet;
                 if (ds == null)
                 {
                     ds = new DataSet();
                     HttpContext.Current.Session["SafetyAccidentRe.plantingds"] = ds;
                 }
                 return ds;
             }
             set
             {
                 HttpContext.Current.Session["SafetyAccidentRe.plantingds"] = value;
             }
         }
         /// <summary>
         /// Listing, search and multi-row delete go through this business object.
         /// </summary>
         private Mis.BLL.accident_info tyjg = new Mis.BLL.accident_info();
         StringBuilder strRanme = new StringBuilder();
         /// <summary>
         /// Used by bind and the single-row delete, which skip the business object.
         /// </summary>
         private string connection = Mis.DBUtility.SqlServerHelper.connectionString;
         protected void Page_Load(object sender, EventArgs e)
        {
            
           
            if(!this.Page.IsPostBack)
            {
                // A missing type value converts to 0, so the list is loaded for type 0.
                plantingds = tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                BindData(plantingds);


                 // Cancelling the browser confirm returns false and stops the delete postback.
                 btn_Delect.Attributes.Add("onclick", "return confirm('确认删除?')");

            }
        }
        #region 数据绑定显示
         public void BindData(DataSet ds)
         {
             // Saving the set lets the paging links keep showing search results.
             plantingds = ds;
             lbrowcount.Text = ds.Tables[0].Rows.Count.ToString();
             PagedDataSource objPds = new PagedDataSource();
             objPds.DataSource = ds.Tables[0].DefaultView;
             objPds.PageSize = 10;
             objPds.AllowPaging = true;
             //获取总页面数量
             lbcount.Text = objPds.PageCount.ToString();
             //判断输入页数是否大于总页数
             if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
             {
                 lbnow.Text = lbcount.Text;
             }
             //返回当前页面的索引
             int now_number;
             // lbnow holds the 1-based page, clamped to the page count above. Example: 31 rows
             // give 4 pages, and page 4 becomes CurrentPageIndex 3.
             now_number = Convert.ToInt32(lbnow.Text);
             now_number--;
             objPds.CurrentPageIndex = now_number;
             //当前为第一页时
             if (Convert.ToInt32(lbnow.Text) == 1)
             {
                 lkbfirst.Enabled = true;
                 // Back is off on page 1. On middle pages the else branches turn back and next on.
                 lkbback.Enabled = false;
                 lkbnext.Enabled = true;
                 lkbend.Enabled = true;
             }
             else
             {
                 lkbback.Enabled = true;
             }
             //当前为最后一页时
             if (Convert.ToInt32(lbnow.Text) == objPds.PageCount)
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
             //如果只有1页
             if (objPds.PageCount == 1)
             {
                 // A single page overrides the earlier blocks, leaving only first enabled.
                 lkbfirst.Enabled = true;
                 lkbback.Enabled = false;
                 lkbnext.Enabled = false;
                 lkbend.Enabled = false;
             }

             // Only the current page's ten rows reach the grid.
             GridView_Nongzi.DataSource = objPds;
             GridView_Nongzi.DataBind();

         }
         #endregion

         #region 导出
         protected void btn_daochu_Click(object sender, EventArgs e)
         {
             ToExcel();
         }


         public void bind()
         {
             try
             {

                 // Reads every row of accident_info with no type or search filter, so the export
                 // can differ from what the grid showed.
                 string sql = "select * from accident_info";
                 con = new SqlConnection(connection);

                 SqlDataAdapter da = new SqlDataAdapter(sql, con);
                 DataSet ds = new DataSet();
                 con.Open();
                 da.Fill(ds, "accident_info");

                 GridView_Nongzi.DataSource = ds;
                 // Keeps each row's accident_id as its data key.
                 GridView_Nongzi.DataKeyNames = new string[] { "accident_id" };
                 GridView_Nongzi.DataBind();
                 con.Close();
             }
             catch (Exception e)
             {
                 // Any error writes the message and ends the response, so no spreadsheet is sent.
                 Response.Write("数据库错误，错误原因：" + e.Message);
                 Response.End();
             }
         }

         //前端导出表时避免服务器错误
         public override void VerifyRenderingInServerForm(Control control)
         {

         }

         //截取字符串只显示前nLeng个字符
         public string SubStr(string sString, int nLeng)
         {
             // Strings no longer than nLeng come back unchanged. Otherwise they are cut and
             // marked: ("abcdef", 3) gives "abc...".
             if (sString.Length <= nLeng)
             {
                 return sString;
             }
             string sNewStr = sString.Substring(0, nLeng);
             sNewStr = sNewStr + "...";
             return sNewStr;
         }
         #endregion



         //数据绑定列表
         protected void GridView_Nongzi_RowDataBound(object sender, GridViewRowEventArgs e)
         {

             if (e.Row.RowType == DataControlRowType.DataRow)
             {
                 // The mouseover saves the row's background in the page-global currentcolor, and
                 // the mouseout restores it.
                 e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                 e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");


             }
             if (e.Row.RowType == DataControlRowType.DataRow)
             {
                 // Replaces cell 19 with an HTML button that passes the lben_id label's id to the
                 // client edit function.
                 e.Row.Cells[19].Text = "<input type='button' id=\"modify\" class=\"button\" onclick=\"edit('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')\"  value=\"修改\"/>";

             }
             if (e.Row.RowType == DataControlRowType.DataRow)
             {
                 ((LinkButton)e.Row.Cells[2].FindControl("LinkButton1")).Attributes.Add("onclick", "select('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')");
             }
         }
         protected void GridView_Nongzi_SelectedIndexChanged(object sender, EventArgs e)
         {
         }
         protected void GridView_Nongzi_RowDeleted(object sender, GridViewDeletedEventArgs e)
         {

         }
         protected void GridView_Nongzi_RowDeleting(object sender, GridViewDeleteEventArgs e)
         {
         }
         //gridview操作
         protected void GridView_Nongzi_RowCommand(object sender, GridViewCommandEventArgs e)
         {

             if (e.CommandName == "dele")
             {
                 try
                 {
                     // Non-numeric arguments throw here and go to the catch below.
                     int id = int.Parse(e.CommandArgument.ToString());
                     string sql = "delete from accident_info where accident_id=@accident_id";
                     con = new SqlConnection(connection);
                     cmd = new SqlCommand(sql, con);
                     // The id is sent as a parameter value, not spliced into the SQL text.
                     cmd.Parameters.AddWithValue("@accident_id", id);
                     con.Open();
                     cmd.ExecuteNonQuery();
                     con.Close();
                     // After the delete the full list for the type is rebound, replacing any
                     // search result in plantingds.
                     BindData(tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"])));
                 }
                 catch (Exception e1)
                 {
                     Response.Write("数据库错误，错误原因：" + e1.Message);
                     Response.End();

                 }
             }

         }



         protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
         {

         }
         protected void Button1_Click(object sender, EventArgs e)
         {

             // Unlike the initial load, this search passes no type.
             DataSet ds = tyjg.fuzzyQuery(DropDownList1.SelectedValue.ToString(), txt_Tag.Text);
             BindData(ds);
         }

         
         //删除gridview里面选中的多个数据
         protected void Button2_Click1(object sender, EventArgs e)
         {
             // i counts checked rows and is used only for the no-selection alert.
             int i = 0;
             foreach (GridViewRow row in GridView_Nongzi.Rows)
             {
                 // count is reset for every row, so only a deleted row triggers the reload.
                 int count = 0;
                 if (((CheckBox)row.FindControl("CheckBox1")).Checked == true)
                 {
                     i++;
                     int accident_id = Convert.ToInt32(((Label)row.Cells[1].FindControl("lben_id")).Text);
                     count = tyjg.delSpeciesBreedinginfo(accident_id);

                 }
                 if (count > 0)
                 {

                     // Each successful delete reloads the full list, dropping any search filter.
                     plantingds = tyjg.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                     // Repeats under the key "MsgBox" are ignored, so one alert shows per
                     // postback.
                     ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('删除成功！')", true);

                 }

             }
             // The rebind runs even when no row was checked.
             BindData(plantingds);
             if (i == 0)
             {
                 ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('请选择要删除的行！')", true);
             }

         }
         #region 导出
         //导出到Excel文件（开始）
         public void ToExcel()
         {

             // The file name ends with today's date as yyyyMMdd.
             string filename = "安全事故台帐" + System.DateTime.Now.ToString("yyyyMMdd") + ".xls";

             string sytlestr = "<style> .text { mso-number-format:/@; } </style> ";

             // Columns are chosen before bind, so only columns 1 and 21–37 can render.
             DisableControls(GridView_Nongzi);
             GridView_Nongzi.AllowPaging = false;
             bind();
             // The name is URL-encoded as UTF-8 for the header. The body is written as GB2312.
             filename = HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8);
             Response.Clear();
             Response.ContentEncoding = Encoding.GetEncoding("GB2312");
             Response.ContentType = "application/vnd.ms-excel";
             Response.AppendHeader("Content-Disposition", "attachment;filename=" + filename);


             // The grid renders into a string so the style block can precede it.
             System.IO.StringWriter sw = new System.IO.StringWriter();
             HtmlTextWriter htw = new HtmlTextWriter(sw);
             //添加样式，使文本可以显示科学计数法
             GridView_Nongzi.RenderControl(htw);

             Response.Write(sytlestr);
             Response.Write(sw);
             // Ending here keeps the rest of the page out of the file.
             Response.End();

             GridView_Nongzi.AllowPaging = true;

         }

         private void DisableControls(Control gv)
         {

             LinkButton lb = new LinkButton();
             Literal l = new Literal();
             string name = String.Empty;
             // Paging is turned off here as well as in ToExcel. Column 1 is not touched and keeps
             // its current visibility.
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
             GridView_Nongzi.Columns[13].Visible = false;
             GridView_Nongzi.Columns[14].Visible = false;
             GridView_Nongzi.Columns[15].Visible = false;
             GridView_Nongzi.Columns[16].Visible = false;
             GridView_Nongzi.Columns[17].Visible = false;
             GridView_Nongzi.Columns[18].Visible = false;
             GridView_Nongzi.Columns[19].Visible = false;
             GridView_Nongzi.Columns[20].Visible = false;
             GridView_Nongzi.Columns[21].Visible = true;
             GridView_Nongzi.Columns[22].Visible = true;
             GridView_Nongzi.Columns[23].Visible = true;
             GridView_Nongzi.Columns[24].Visible = true;
             GridView_Nongzi.Columns[25].Visible = true;
             GridView_Nongzi.Columns[26].Visible = true;
             GridView_Nongzi.Columns[27].Visible = true;
             GridView_Nongzi.Columns[28].Visible = true;
             GridView_Nongzi.Columns[29].Visible = true;
             GridView_Nongzi.Columns[30].Visible = true;
             GridView_Nongzi.Columns[31].Visible = true;
             GridView_Nongzi.Columns[32].Visible = true;
             GridView_Nongzi.Columns[33].Visible = true;
             GridView_Nongzi.Columns[34].Visible = true;
             GridView_Nongzi.Columns[35].Visible = true;
             GridView_Nongzi.Columns[36].Visible = true;
             GridView_Nongzi.Columns[37].Visible = true;



         }
         #endregion


         #region 分页
         protected void lkbfirst_Click1(object sender, EventArgs e)
         {
             lbnow.Text = "1";
             BindData(plantingds);
         }

         protected void lkbback_Click1(object sender, EventArgs e)
         {
             // No lower bound is applied: back is disabled on page 1, and BindData clamps only the
             // upper end.
             lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
             BindData(plantingds);
         }

         protected void lkbnext_Click1(object sender, EventArgs e)
         {
             lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
             // Going past the last page is clamped back by BindData.
             BindData(plantingds);
         }
         protected void lkbend_Click(object sender, EventArgs e)
         {
             lbnow.Text = lbcount.Text;
             BindData(plantingds);
         }
         protected void lkbgo_Click(object sender, EventArgs e)
         {
             // Only positive integers without a leading zero pass. Anything else gets the
             // input-error alert.
             if (Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
             {
                 // The entry is checked against the page count from the last bind.
                 if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                 {
                     lbnow.Text = txtgo.Text;
                     BindData(plantingds);
                 }
                 else
                 {
                     // The alert is registered with the update panel so it runs after a partial
                     // postback.
                     ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('不能超出总页面！')", true);
                 }
             }
             else
             {
                 ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('请正确输入！')", true);
             }
             // The box is cleared whatever the outcome.
             txtgo.Text = "";
         }
         #endregion

    }
}

/*
 * Lists records of one type, taken from the type query-string value, in a ten-row paged grid, with
 * fuzzy search, single- and multi-row delete, and export of the whole list as an Excel-readable
 * HTML table. The first GET loads the list through the business object spjy and stores it in the
 * session property plantingds. Search, delete and paging handlers rebind through BindData, which
 * saves the set it is given, clamps the 1-based page held in lbnow and sets which navigation links
 * are enabled. Row binding fills each row's region name, star rating and client-side edit and
 * select hooks, and calls the business object again for every data row. Export replaces the paged
 * source with a full unpaged bind, renders the grid to a string and ends the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Web.UI.WebControls;
using Mis.Lib.Helpers;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Text;
using Mis.Lib.Common;
using System.Text.RegularExpressions;
using Mis.Web.Helpers;
using Mis.BLL;
using Mis.Model;
using System.Security.Cryptography;

namespace Mis.Web.Admin.Modubles.Demo
{
     public partial class ShiPinJingYing : System.Web.UI.Page
    {

        /// <summary>
        /// Kept in the user's session, so it outlives the request; every paging handler rebinds from
        /// it instead of querying again, and BindData overwrites it with whatever set it is given,
        /// search results included.
        /// </summary>
        private static DataSet plantingds
        {
            // The getter stores a fresh empty DataSet when the session has none, so callers never
            // receive null.
            get
            {
                DataSet ds = HttpContext.Current.Session["ShiPinJingYing.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["ShiPinJingYing.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["ShiPinJingYing.plantingds"] = value;
            }
        }
        
         /// <summary>
         /// Every read, search and delete on this page goes through this business object.
         /// </summary>
         Mis.BLL.ShiPinJingYing spjy = new Mis.BLL.ShiPinJingYing();
         /// <summary>
         /// Shared by the getRegionName recursion and row binding: the recursion appends names to
         /// it, and GridView1_RowDataBound1 copies it into one row's label and then empties it.
         /// </summary>
         StringBuilder strRanme = new StringBuilder();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET queries the list; on postbacks the handlers rebind from
            // plantingds.
            if(!IsPostBack)
            {

               
                 // A missing type value reaches Convert.ToInt32 as null, which yields 0, so the
                 // list is loaded for type 0.
                 plantingds = (spjy.getSpeciesBreedinginfo((Convert.ToInt32(Request.QueryString["type"]))));
                 BindData(plantingds);
                

           
                 // The browser's confirm returns false on Cancel, which stops the delete postback.
                 btn_del.Attributes.Add("onclick", "return confirm('确认删除?')");

                
                 

            }
        }
           #region 显示
            public void BindData(DataSet ds)
            {
                // Saving the set here lets the paging links keep showing search results instead of
                // reloading the full list.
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
                // lbnow is 1-based. Example: 25 rows give PageCount 3, so a stored page of 5 is
                // first clamped to 3 and then becomes CurrentPageIndex 2.
                now_number = Convert.ToInt32(lbnow.Text);
                now_number--;
                objPds.CurrentPageIndex = now_number;
                //当前为第一页时
                if (Convert.ToInt32(lbnow.Text) == 1)
                {
                    // On page 1 back is off. On a middle page the else branches turn back and next
                    // on, and first and end keep their earlier state.
                    lkbfirst.Enabled = true;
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
                    // On the last page next is off and the other three links are on.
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
                    // A single page overrides both blocks above: back, next and end are off.
                    // Example: 7 rows make one page.
                    lkbfirst.Enabled = true;
                    lkbback.Enabled = false;
                    lkbnext.Enabled = false;
                    lkbend.Enabled = false;
                }

                // Binding the PagedDataSource rather than the DataSet gives the grid only the
                // current page's ten rows.
                GridView1.DataSource = objPds;
                GridView1.DataBind();

            }
            #endregion
         
            #region 搜索名字
            protected void Button1_Click(object sender, EventArgs e)
            {

                // Passes the dropdown value, the search text and the type to fuzzyQuery. The page
                // number is not reset, but BindData clamps it to the new page count.
                DataSet ds = spjy.fuzzyQuery(ddlchaxuntiaojian.SelectedValue.ToString(), txt_Tag.Text, Convert.ToInt32(Request.QueryString["type"]));
                BindData(ds);
            }
            #endregion
            #region 删除

            protected void btn_del_Click(object sender, EventArgs e)
            {
                // i counts the checked rows and is used only to decide whether to show the
                // no-selection alert.
                int i = 0;
                foreach (GridViewRow rows in GridView1.Rows)
                {
                    // result is reset for every row, so only a row that was checked and deleted
                    // triggers the reload below.
                    int result = 0;
                    if (((CheckBox)rows.FindControl("CheckBox2")).Checked == true)
                    {
                        i++;
                        // The record id is read from the lal_id label in cell 1.
                        int en_id = Convert.ToInt32(((Label)rows.Cells[1].FindControl("lal_id")).Text);
                        result = spjy.delSpeciesBreedinginfo(en_id);

                    }
                    if (result > 0)
                    {

                        // After each successful delete the full list for the type is reloaded, so
                        // a filtered search view is replaced by the whole list.
                        plantingds = (spjy.getSpeciesBreedinginfo((Convert.ToInt32(Request.QueryString["type"]))));
                        // Every success registers under the same type and key "MsgBox". A second
                        // registration with a key already in use is ignored, so the alert appears
                        // once however many rows are deleted.
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);

                    }

                }
                // The rebind runs even when nothing was deleted, using the unchanged set.
                BindData(plantingds);
                if (i == 0)
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('请选择要删除的行！')", true);
                }

            }
            #endregion
            #region 导航栏
            protected void lkbfirst_Click(object sender, EventArgs e)
            {
                lbnow.Text = "1";
                BindData(plantingds);
            }

            protected void lkbback_Click(object sender, EventArgs e)
            {
                // There is no lower bound here: the back link is disabled on page 1, and BindData
                // clamps only pages above the count.
                lbnow.Text = (Convert.ToInt32(lbnow.Text) - 1).ToString();
                BindData(plantingds);
            }

            protected void lkbnext_Click(object sender, EventArgs e)
            {
                lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
                // Going past the last page is clamped back to it by BindData.
                BindData(plantingds);
            }
            protected void lkbend_Click(object sender, EventArgs e)
            {
                // Jumps to the page count shown by the last bind.
                lbnow.Text = lbcount.Text;
                BindData(plantingds);
            }
            protected void lkbgo_Click(object sender, EventArgs e)
            {
                // The pattern accepts only positive integers without a leading zero, so "0", "-1",
                // "03" and an empty box get the input-error alert.
                if (Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
                {
                    // The entry is compared with the page count from the last bind.
                    if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                    {
                        lbnow.Text = txtgo.Text;
                        BindData(plantingds);
                    }
                    else
                    {
                        // The alert is registered through the ScriptManager against the update
                        // panel, so it runs after a partial postback.
                        ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('不能超出总页面！')", true);
                    }
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(CustomPanel1, this.GetType(), "MsgBox", "alert('请正确输入！')", true);
                }
                // The box is cleared in every branch.
                txtgo.Text = "";
            }
            #endregion
            #region 导出
            protected void btndaochu_Click(object sender, EventArgs e)
            {
                ToExcel();
            }

            /// <summary>
            /// Loads the full unpaged list straight into the grid for export. The local variable
            /// hides the static property, so the paging source stays as it was.
            /// </summary>
            public void bind()
            {
                // This list is not filtered by any search, so the export holds every record of the
                // type.
                DataSet plantingds = (spjy.getSpeciesBreedinginfo((Convert.ToInt32(Request.QueryString["type"]))));

                // Binds the DataSet directly. ToExcel turns grid paging off first, so all rows
                // render.
                GridView1.DataSource = plantingds;
                GridView1.DataBind();

            }

            //前端导出表时避免服务器错误
            public override void VerifyRenderingInServerForm(Control control)
            {

            }

            //导出到Excel文件（开始）
            public void ToExcel()
            {
                // The file name ends with today's date as yyyyMMdd.
                string filename = "农资经营单位台帐" + System.DateTime.Now.ToString("yyyyMMdd") + ".xls";

                // The style block is written ahead of the table so that cells with class text get
                // this Excel number format.
                string sytlestr = "<style> .text { mso-number-format:/@; } </style> ";

                // Column visibility is set before the rebind, so hidden columns never reach the
                // rendered file.
                DisableControls(GridView1);


                GridView1.AllowPaging = false;
                bind();

                // The name is URL-encoded as UTF-8 so its Chinese characters survive in the
                // header. The body is sent as GB2312.
                filename = HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8);
                Response.Clear();
                Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Response.ContentType = "application/vnd.ms-excel";
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + filename);


                // The grid is rendered into a string first, so the style block can be written
                // ahead of it.
                System.IO.StringWriter sw = new System.IO.StringWriter();
                HtmlTextWriter htw = new HtmlTextWriter(sw);
                //添加样式，使文本可以显示科学计数法
                GridView1.RenderControl(htw);

                Response.Write(sytlestr);
                Response.Write(sw);
                // Ending the response here keeps the rest of the page out of the downloaded file.
                Response.End();

                GridView1.AllowPaging = true;

            }

            /// <summary>
            /// The export shows columns 2, 7–10 and 13–16 and hides columns 0, 1, 3–6, 11 and 12.
            /// These settings sit inside a loop over gv's child controls, so if gv has none,
            /// visibility stays as it was.
            /// </summary>
            private void DisableControls(Control gv)
            {

                LinkButton lb = new LinkButton();
                Literal l = new Literal();
                string name = String.Empty;

                for (int i = 0; i < gv.Controls.Count; i++)
                {

                    GridView1.Columns[0].Visible = false;
                    GridView1.Columns[1].Visible = false;
                    GridView1.Columns[3].Visible = false;
                    GridView1.Columns[4].Visible = false;
                    GridView1.Columns[5].Visible = false;
                    GridView1.Columns[6].Visible = false;
                    GridView1.Columns[11].Visible = false;
                    GridView1.Columns[12].Visible = false;
                    GridView1.Columns[2].Visible = true;
                    GridView1.Columns[7].Visible = true;
                    GridView1.Columns[8].Visible = true;
                    GridView1.Columns[9].Visible = true;
                    GridView1.Columns[10].Visible = true;
                    GridView1.Columns[13].Visible = true;
                    GridView1.Columns[14].Visible = true;
                    GridView1.Columns[15].Visible = true;
                    GridView1.Columns[16].Visible = true;
                }

            }

            //导出到Excel文件（结束）
            #endregion


            #region gridview操作

            protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
            {
                // For "dele" the CommandArgument carries the record id set in the markup.
                if (e.CommandName == "dele")
                {
                    // A positive count means success. On zero nothing is reloaded and no message
                    // is shown.
                    int i = spjy.delSpeciesBreedinginfo(Convert.ToInt32(e.CommandArgument));
                    if (i > 0)
                    {

                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MsgBox", "alert('删除成功！')", true);

                        // Reloads the full list for the type, replacing any search result, before
                        // rebinding.
                        plantingds = spjy.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                        BindData(plantingds);

                    }


                }
            }
            protected void GridView1_RowDataBound1(object sender, GridViewRowEventArgs e)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The mouseover saves the row's background in the page-global currentcolor,
                    // and the mouseout restores it.
                    e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");



                    // Runs one query per data row, using the row's id and the type, to fetch its
                    // region_id.
                    DataSet regionds = spjy.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(((Label)e.Row.Cells[1].FindControl("lal_id")).Text), Convert.ToInt32(Request.QueryString["type"]));
                    if (regionds.Tables[0].Rows.Count > 0)
                    {
                        // Fills strRanme with the region path for that id, for example the names
                        // of 1201 and then 120101 when 120101's parent is 1201 and 1201's parent
                        // is below 1001.
                        getRegionName(Convert.ToInt32(regionds.Tables[0].Rows[0]["region_id"]), true);
                        ((Label)e.Row.Cells[8].FindControl("lbregion")).Text = (this.strRanme).ToString();
                        // Emptying the builder stops the next row's name from being appended to
                        // this one.
                        this.strRanme.Remove(0, this.strRanme.Length);

                    }



                }

                //动态添加编辑按钮
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Replaces cell 11 with a plain HTML button that calls the client edit
                    // function with the row's id.
                    e.Row.Cells[11].Text = "<input type='button' id=\"modify1\"  class='button' onclick=\"edit('" + ((Label)e.Row.Cells[1].FindControl("lal_id")).Text + "')\"  value=\"修改\"/>";

                }
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    ((LinkButton)e.Row.Cells[2].FindControl("LinkButton1")).Attributes.Add("onclick", "select('" + ((Label)e.Row.FindControl("lal_id")).Text + "')");
                    ((Label)e.Row.Cells[9].FindControl("labstars")).Text = xingji(((Label)e.Row.Cells[9].FindControl("labstars")).Text);
                }


            }
            /// <summary>
            /// Builds one "☆" per unit of the value: "3" gives "☆☆☆", and "0" or a negative number
            /// gives an empty string.
            /// </summary>
            public string xingji(string stars)
            {
                StringBuilder starsitem = new StringBuilder();
                // The count is parsed again on every pass. Non-numeric text throws
                // FormatException.
                for (int i = 0; i < Convert.ToInt32(stars); i++)
                {
                    starsitem.Append("☆");

                }
                return starsitem.ToString();
            }
            /// <summary>
            /// Walks up the region hierarchy. Each call loads one region, recurses into its parent
            /// id (the data_type column) and appends its own name only after the parent's call
            /// returns, so names come out from the top ancestor down.
            /// </summary>
            public DataSet getRegionName(int region_id, bool flag)
            {

                DataSet ret = spjy.getRegionbycode(region_id);
                if (flag == true)
                {
                    // Ids below 1001 end the recursion, and their own names are never appended.
                    if (region_id < 1001)
                    {
                        return ret;

                    }
                    // The name is appended only if the parent's lookup returned rows.
                    if (getRegionName(Convert.ToInt32(ret.Tables[0].Rows[0]["data_type"]), flag).Tables[0].Rows.Count > 0)
                    {
                        strRanme.Append(ret.Tables[0].Rows[0]["data_name"].ToString());

                    }
                    else
                    {
                        flag = false;
                    }
                }

                // This level's set is returned whether or not a name was appended. Callers check
                // only its row count.
                return ret;
            }
            protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
            {
            }
            #endregion
    }
}

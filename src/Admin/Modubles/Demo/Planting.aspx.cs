/*
 * Lists the breeding records whose kind comes from the "type" query-string value in a paged
 * GridView. It supports fuzzy search, deleting one row or all checked rows, and exporting the list
 * as an .xls attachment. Each query or delete result goes through the static plantingds property
 * into session state. The paging, filter and export handlers all rebind from that stored DataSet,
 * so the grid keeps the last search across postbacks. BindData shows ten rows per page and uses
 * the lbnow and lbcount labels as the current-page and page-count state. GridView1_RowDataBound
 * then rewrites each row's cells, building region text through the recursive getRegionName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mis.BLL;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class Planting : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object behind every query and delete on this page.
        /// </summary>
        Spaciesbreeding sbobj = new Spaciesbreeding();
        accident_info ai = new accident_info();

        /// <summary>
        /// getRegionName fills this buffer with region names, and RowDataBound reads and then
        /// empties it for each row, so all rows of one request share it.
        /// </summary>
        StringBuilder strRanme = new StringBuilder();//声明的字符串 用于打印字符串
        /// <summary>
        /// On first load only, binds the full list for the query-string type and adds a browser
        /// confirm to the delete button. On every request, keeps the search box disabled while the
        /// dropdown is on "all".
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // Convert.ToInt32 turns a missing "type" value into 0 and throws FormatException
                // on a non-numeric one.
                DataSet ds = sbobj.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                BindData(ds);
                btndel.Attributes.Add("onclick", "return confirm('确认删除?')");  
            }
            if (DropDownList1.SelectedValue == "all")
            {
                txtlogo.Enabled = false;
            }
           
        }


        /// <summary>
        /// BindData stores the fuzzy-query result in session, so later paging and export work on
        /// the filtered set.
        /// </summary>
        protected void btnselect_Click(object sender, EventArgs e)
        {
            DataSet ds;


            ds = sbobj.fuzzyQuery(DropDownList1.SelectedValue.ToString(), txtlogo.Text, Convert.ToInt32(Request.QueryString["type"]));
            BindData(ds);



        }
        /// <summary>
        /// Deletes each checked row by the id in its lben_id label; only rows of the current page
        /// are in GridView1.Rows. After a successful delete it reloads the full list, which drops
        /// any active search, and it rebinds once at the end.
        /// </summary>
        protected void btndel_Click(object sender, EventArgs e)
        {
            int count = 0;

            foreach (GridViewRow row in GridView1.Rows)
            {
                // i is reset for each row so the reload and alert follow only a delete that
                // reported a positive count.
                int i = 0;
                if (((CheckBox)row.FindControl("CheckBox1")).Checked == true)
                {
                    count++;
                    int en_id = Convert.ToInt32(((Label)row.Cells[1].FindControl("lben_id")).Text);
                    
                        i = sbobj.delSpeciesBreedinginfo(en_id);
                }
                if (i > 0)
                {
                   
                    // The alert reuses the key "MsgBox", so several successful deletes in one
                    // click register a single alert.
                    plantingds = sbobj.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                    ScriptManager.RegisterClientScriptBlock(UpdatePanel1, GetType(), "MsgBox", "alert('删除成功！')", true);
                }
            }
            // When no delete succeeded, this rebinds the previously stored set unchanged.
            BindData(plantingds);
            // count counts checked rows, not successful deletes.
            if (count == 0)
            {
                ScriptManager.RegisterClientScriptBlock(UpdatePanel1, GetType(), "MsgBox5", "alert('请选择要删除的行！')", true);
            }
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Saves ds as the session set and pages it ten rows at a time. Example: 23 rows sets
        /// lbrowcount to 23 and lbcount to 3; an lbnow of 5 is clamped to 3, and page index 2 shows
        /// rows 21 to 23.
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
            // Clamping keeps the page number in range after a delete or a narrower search shrinks
            // the page count.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }
            int currentpageindex;
            currentpageindex = Convert.ToInt32(lbnow.Text);
            --currentpageindex;
            pds.CurrentPageIndex = currentpageindex;
            // These checks run in order, so the single-page block last overrides the others. Page
            // 1 disables back, the last page disables next, and a single page also disables end.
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
            GridView1.DataSource = pds;

           GridView1.DataBind();
        }

        protected void lnkenid_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Each paging link changes lbnow and rebinds from the stored set, so paging never
        /// re-queries the database.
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
            // BindData clamps a value past the last page back to lbcount.
            lbnow.Text = (Convert.ToInt32(lbnow.Text) + 1).ToString();
            BindData(plantingds);
        }
        protected void lkbend_Click(object sender, EventArgs e)
        {
            lbnow.Text = lbcount.Text;
            BindData(plantingds);
        }
        protected void btnexport_Click(object sender, EventArgs e)
        {
            // Exports only when the grid shows rows. The file name ends with today's date in the
            // server's short date format.
            if (GridView1.Rows.Count == 0)
            {
                ScriptManager.RegisterClientScriptBlock(UpdatePanel1, this.GetType(), "MsgBox", "alert('没有查找到数据,无法导出！')", true);
                return;
            }
            else
            {
              
                export("application/ms-excel", "种养殖台账信息" + DateTime.Now.ToShortDateString() + ".xls");

            }
        }
        /// <summary>
        /// Rebinds the whole stored set, turns interactive controls into text, renders GridView1 to
        /// a string and writes it as the response body. Response.End stops the request afterwards,
        /// so paging is restored before that call.
        /// </summary>
        public void export(string fileType, string fileName)
        {
            GridView1.DataSource = plantingds; GridView1.DataBind();
            DisableControls(GridView1);
            GridView1.AllowPaging = false;//屏蔽分页
            Response.ClearContent();
            // URL-encoding the name as UTF-8 keeps its non-ASCII characters intact in the header.
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8).ToString());
            Response.ContentType = fileType;
            Response.Charset = "utf-8";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
            this.EnableViewState = false;
            StringWriter tw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);
            GridView1.RenderControl(hw);
            string str = "<style> .td { mso-number-format:\\@; } </style> ";
            Response.Write(str);
            Response.Write(tw.ToString());

            GridView1.AllowPaging = true; //恢复分页

            Response.End();
        }
        /// <summary>
        /// Walks the control tree depth first. It replaces each LinkButton, DropDownList and
        /// CheckBox with a Literal holding its text, selected item text, or "True"/"False", so the
        /// exported markup holds plain text. It also hides grid columns 0, 9 and 12. The type test
        /// is exact, so subclasses of these controls are kept.
        /// </summary>
        private void DisableControls(Control gv)
        {
            LinkButton lb = new LinkButton();
            string name = String.Empty;

            for (int i = 0; i < gv.Controls.Count; i++)
            {
                Literal l = new Literal();
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[9].Visible = false;
                GridView1.Columns[12].Visible = false;
                if (gv.Controls[i].GetType() == typeof(LinkButton))
                {
                    l.Text = (gv.Controls[i] as LinkButton).Text;
                    // Inserting at the same index keeps the loop position and count valid. The new
                    // Literal has no children, so the check below does not descend into it.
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
                if (gv.Controls[i].HasControls())
                {
                    DisableControls(gv.Controls[i]);
                }
            }
        }

        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
           
              
            
        }

        /// <summary>
        /// An empty override lets export call RenderControl on GridView1 by itself; the base Page
        /// version throws for a control rendered outside a server form.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {

        }
        protected void btn_Edit_Click(object sender, EventArgs e)
        {

           
          
        }

        /// <summary>
        /// Handles the per-row "dele" command, whose argument is the record id. On success it
        /// reloads the full list into session and rebinds; on failure the grid is left as it was.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
                    if (e.CommandName == "dele")
                    {
                        
                        if (sbobj.delSpeciesBreedinginfo(Convert.ToInt32(e.CommandArgument)) > 0)
                        {
                            
                            ScriptManager.RegisterClientScriptBlock(UpdatePanel1, this.GetType(), "MsgBox", "alert('删除成功！')", true);
                            plantingds = sbobj.getSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["type"]));
                            BindData(plantingds);
                        }
                    }
               
        }
        /// <summary>
        /// For each data row, adds hover colouring and a detail link that calls client select with
        /// the id. It puts an edit button into cell 12, shortens long texts, formats the archive
        /// date, builds the region text and turns the rating into stars.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)//判断rowtype正常
            {
                //鼠标悬停
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                //鼠标离开
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");
                //点击查看详细（弹出窗口）
                 ((LinkButton)e.Row.Cells[2].FindControl("lkbname")).Attributes.Add("onclick", "select('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "')");
                // The random number is passed as a second argument to the client edit call, so
                // each rendered button's call differs.
                Random ro = new Random();
                e.Row.Cells[12].Text = "<input type='button' id=\"modify1\" class='button' onclick=\"edit('" + ((Label)e.Row.Cells[1].FindControl("lben_id")).Text + "',random='" +ro.Next(99999)+ "')\"  value=\"修改\"/>";
                //处理部分字段文本过长
                if (((Label)e.Row.Cells[1].FindControl("lben_id")).Text.Length > 10)
                {
                    ((Label)e.Row.Cells[1].FindControl("lben_id")).Text = ((Label)e.Row.Cells[1].FindControl("lben_id")).Text.Remove(10).ToString() + "..";
                }
                // Shortening keeps the first eight characters and adds "..": "ABCDEFGHIJ" becomes
                // "ABCDEFGH..". The id label above keeps ten.
                if (((LinkButton)e.Row.Cells[2].FindControl("lkbName")).Text.Length > 8)
                {
                    ((LinkButton)e.Row.Cells[2].FindControl("lkbName")).Text = ((LinkButton)e.Row.Cells[2].FindControl("lkbName")).Text.Remove(8).ToString() + "..";
                }
                if (((Label)e.Row.Cells[3].FindControl("lben_addr")).Text.Length > 8)
                {
                    ((Label)e.Row.Cells[3].FindControl("lben_addr")).Text = ((Label)e.Row.Cells[3].FindControl("lben_addr")).Text.Remove(8).ToString() + "..";
                }
                if (((Label)e.Row.Cells[4].FindControl("lben_principal")).Text.Length > 8)
                {
                    ((Label)e.Row.Cells[4].FindControl("lben_principal")).Text = ((Label)e.Row.Cells[4].FindControl("lben_principal")).Text.Remove(8).ToString() + "..";
                }
                if (((Label)e.Row.Cells[5].FindControl("lben_phone")).Text.Length > 8)
                {
                    ((Label)e.Row.Cells[5].FindControl("lben_phone")).Text = ((Label)e.Row.Cells[5].FindControl("lben_phone")).Text.Remove(8).ToString() + "..";
                }
                if (((Label)e.Row.Cells[6].FindControl("lben_type_id")).Text.Length > 8)
                {
                    ((Label)e.Row.Cells[6].FindControl("lben_type_id")).Text = ((Label)e.Row.Cells[6].FindControl("lben_type_id")).Text.Remove(8).ToString() + "..";
                }
                if (((Label)e.Row.Cells[7].FindControl("lblicense_number")).Text.Length > 8)
                {
                    ((Label)e.Row.Cells[7].FindControl("lblicense_number")).Text = ((Label)e.Row.Cells[7].FindControl("lblicense_number")).Text.Remove(8).ToString() + "..";
                }
                if (((Label)e.Row.Cells[8].FindControl("labremark")).Text.Length > 8)
                {
                    ((Label)e.Row.Cells[8].FindControl("labremark")).Text = ((Label)e.Row.Cells[8].FindControl("labremark")).Text.Remove(8).ToString() + "..";
                }
                //日期格式化
                ((Label)e.Row.Cells[10].FindControl("lbarchive_date")).Text = Convert.ToDateTime(((Label)e.Row.Cells[10].FindControl("lbarchive_date")).Text).ToString("yyyy-MM-dd");
                // Looks up the record again by id and type, because the row does not carry
                // region_id.
                DataSet ds1=sbobj.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(((Label)e.Row.Cells[1].FindControl("lben_id")).Text),Convert.ToInt32(Request.QueryString["type"]));
                if (ds1.Tables[0].Rows.Count > 0)
                {
                // getRegionName appends names with the topmost region first. The result prefixes
                // the already shortened address, and clearing the buffer lets the next row start
                // empty.
                getRegionName(Convert.ToInt32(ds1.Tables[0].Rows[0]["region_id"]), true);
                ((Label)e.Row.Cells[9].FindControl("lbregion")).Text = strRanme.ToString() + ((Label)e.Row.Cells[3].FindControl("lben_addr")).Text;
                strRanme.Remove(0, strRanme.Length);
                }
                ((Label)e.Row.Cells[11].FindControl("lbstars")).Text = changestar(((Label)e.Row.Cells[11].FindControl("lbstars")).Text);
            }

        }

     

        /// <summary>
        /// Appends one star per unit: "3" gives three stars, while "0" or a negative number gives
        /// an empty string. A non-numeric value throws.
        /// </summary>
        public string changestar(string starmark)
        {
            StringBuilder starMark = new StringBuilder();
            for (int i = 0; i < Convert.ToInt32(starmark); i++)
            {
                starMark.Append("☆");
            }
            return starMark.ToString();
        }
        /// <summary>
        /// Loads one region. When flag is set and the id is 1001 or more, it first recurses on the
        /// row's data_type value as the parent id. Only if that parent lookup returned rows does it
        /// append its own data_name, so names come out ancestor first. Example: 1002 with data_type
        /// 1001, whose data_type is 5. The lookup for 5 appends nothing, then 1001's name is added
        /// if it found rows, then 1002's.
        /// </summary>
        public DataSet getRegionName(int region_id, bool flag)
        {
            DataSet ds = sbobj.getRegionbycode(region_id);//根据地区编号查询
            if (flag)
            {
                //通过地区编号找地区名 根据顶级地区编号找
                if (region_id >= 1001)
                {
                    // 调用本身 
                    if (getRegionName(Convert.ToInt32(ds.Tables[0].Rows[0]["data_type"]), flag).Tables[0].Rows.Count > 0)
                    {
                        //成功就追加地区名
                        strRanme.Append(ds.Tables[0].Rows[0]["data_name"].ToString());
                    }
                    else
                    {
                        flag = false;
                    }

                }
            }
            return ds;
        }
        /// <summary>
        /// 下拉框选择all或者其他值进行判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the text means a search on "all" ignores the old text. The rebind uses the
            // stored set, so the new choice only applies on the next search.
            if (DropDownList1.SelectedValue == "all")
            {
                txtlogo.Text = "";
                txtlogo.Enabled = false;
            }
            else
            {
                txtlogo.Enabled = true;
            }
            BindData(plantingds);
        }
        /// <summary>
        /// 保存每次查询结果
        /// </summary>
        private static DataSet plantingds
        {
            // State lives in session under a fixed key, so it survives postbacks. Being static
            // only means it reads HttpContext.Current instead of page fields. When the entry is
            // empty, it loads the full list for the current type.
            get
            {
                DataSet ds = HttpContext.Current.Session["Planting.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new Spaciesbreeding().getSpeciesBreedinginfo(Convert.ToInt32(HttpContext.Current.Request.QueryString["type"]));
                    HttpContext.Current.Session["Planting.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                // BindData calls this setter each time, so the stored set is always the last one
                // shown.
                HttpContext.Current.Session["Planting.plantingds"] = value;
            }
        }

        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Only a positive integer without a leading zero passes. With 5 pages, "3" goes to
            // page 3, "7" shows the too-large alert and keeps the page, and "0" or "03" is
            // rejected.
            if (Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
            {
                if (Convert.ToInt32(lbcount.Text) >= Convert.ToInt32(txtgo.Text))
                {
                    lbnow.Text = txtgo.Text;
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
            // In every case the box is cleared and the grid rebound.
            txtgo.Text = "";
            BindData(plantingds);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {

        }

    }
}

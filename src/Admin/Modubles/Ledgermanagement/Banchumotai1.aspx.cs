/*
 * Pick-list page that shows en_info rows of types 200401 to 200404 in GridView1, five per page,
 * with a name search and first, previous, next, last and go-to paging. Every load and search
 * passes its result to BindData, which keeps it in the session. The paging handlers rebind those
 * same rows after changing the 1-based page number held in lbnow. Selecting a row closes the
 * window and hands the row's name to the opener through window.returnValue.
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
using System.Data.SqlClient;
using Mis.DAL;
using System.Text.RegularExpressions;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class Banchumotai1 : System.Web.UI.Page
    {
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);

        /// <summary>
        /// Kept in the user's own session, so the paging buttons page this user's last result set.
        /// </summary>
        static DataSet plantingds
        {
            get
            {
                DataSet ds = HttpContext.Current.Session["Banchumotai1.plantingds"] as DataSet;
                if (ds == null)
                {
                    ds = new DataSet();
                    HttpContext.Current.Session["Banchumotai1.plantingds"] = ds;
                }
                return ds;
            }
            set
            {
                HttpContext.Current.Session["Banchumotai1.plantingds"] = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            string sql = "select * from en_info where en_type_id in(200401,200402,200403,200404)";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            BindData(ds);
            }
        }

        public void BindData(DataSet ds)
        {
            // Storing the set first lets the paging links rebind it without a new query.
            plantingds = ds;
            lbrowcount.Text = (ds.Tables[0].Rows.Count).ToString();
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ds.Tables[0].DefaultView;
            pds.PageSize = 5;
            pds.AllowPaging = true;

            lbcount.Text = pds.PageCount.ToString();
            // lbnow is clamped to the new page count, so a search that shrinks the result moves to
            // its last page: on page 4, a new result of 7 rows (2 pages) sets lbnow to 2.
            if (Convert.ToInt32(lbnow.Text) > Convert.ToInt32(lbcount.Text))
            {
                lbnow.Text = lbcount.Text;
            }

            int temp = Convert.ToInt32(lbnow.Text);
            temp = temp - 1;
            pds.CurrentPageIndex = temp;

            // The two checks work together: on page 1 of 3 previous is off, on page 3 of 3 next is
            // off, and on a middle page only previous and next are switched on, leaving first and
            // last as they were.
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
            // A single page disables every link except first, overriding the two checks above.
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
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The search text is a parameter inside LIKE '%' + @tag + '%', so names containing it
            // anywhere match and an empty box returns the whole list. The current page is kept,
            // and BindData clamps it.
            string sql = "select * from en_info WHERE (en_type_id IN (200401, 200402, 200403, 200404)) AND (en_name LIKE '%' + @tag + '%')";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@tag", txt_Tag.Text ?? "");
            DataSet ds = new DataSet();
            sda.Fill(ds);
            BindData(ds);
        }

        protected void lkbfirst_Click(object sender, EventArgs e)
        {
            lbnow.Text = "1";
            BindData(plantingds);
        }

        protected void lkbback_Click(object sender, EventArgs e)
        {
            // Previous is disabled on page 1 and next on the last page, which keeps lbnow from
            // leaving the range 1 to lbcount.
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

        protected void lkbgo_Click(object sender, EventArgs e)
        {
            // Accepts only a positive integer without leading zeros, then checks it against the
            // page count; either way the box is cleared afterwards.
            if (Regex.IsMatch(txtgo.Text, @"^[1-9]\d*$"))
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

            txtgo.Text = "";
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The name is read from the laben_name label of the selected row and
            // JavaScript-string-encoded, so quotes in it cannot end the single-quoted literal.
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "", "<script>window.close();window.returnValue='" + HttpUtility.JavaScriptStringEncode(((Label)GridView1.Rows[GridView1.SelectedIndex].FindControl("laben_name")).Text) + "'</script>");

        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {


        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // On mouseover the row's previous background is saved in a page-wide script
                // variable, and mouseout restores it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#ffffcd',this.style.fontWeight='';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");

            }
        }
    }
}

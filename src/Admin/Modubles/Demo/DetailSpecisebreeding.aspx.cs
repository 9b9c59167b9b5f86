/*
 * Fills a detail page for one record chosen by the en_id and type query values. It loads a
 * province list and a dependent city list from region data, copies the record's fields into text
 * boxes, and then selects the province and city that hold the record's region. Page_Load does all
 * of this only on the first request. DropDownList1_SelectedIndexChanged rebuilds the city list
 * from the selected province, and Page_Load calls it too so the record's city can be selected.
 * Every data set comes from sb and is read from Tables[0].
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Mis.BLL;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class DetailSpecisebreeding : System.Web.UI.Page
    {
        private Spaciesbreeding sb = new Spaciesbreeding();

        protected void Page_Load(object sender, EventArgs e)
        {
             // Stops the browser from reusing a cached copy, so each visit reloads the record.
             Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);

             if (!this.IsPostBack)
             {
                 #region 绑定省市

                 // Region rows are read with column 0 as the item value and column 1 as its text.
                 var dt1 = sb.getRegionbytype(1);
                 for (int i = 0; i < dt1.Tables[0].Rows.Count; i++)
                 {
                     ListItem s = new ListItem();
                     s.Value = dt1.Tables[0].Rows[i][0].ToString();
                     s.Text = dt1.Tables[0].Rows[i][1].ToString();
                     DropDownList1.Items.Add(s);
                 }

                 // With nothing selected yet, SelectedItem is the first province, so the initial
                 // city list belongs to that province. An empty province list leaves SelectedItem
                 // null and throws here.
                 int b = Convert.ToInt32(DropDownList1.SelectedItem.Value);
                 var dt2 = sb.getRegionbytype(b);
                 for (int i = 0; i < dt2.Tables[0].Rows.Count; i++)
                 {
                     ListItem s = new ListItem();
                     s.Value = dt2.Tables[0].Rows[i][0].ToString();
                     s.Text = dt2.Tables[0].Rows[i][1].ToString();
                     DropDownList2.Items.Add(s);
                 } 
                 #endregion

                 int type = Convert.ToInt32(Request.QueryString["type"]);
                 int id = Convert.ToInt32(Request.QueryString["en_id"]);

                 #region 绑定详情
                 // A missing query value converts to 0. The code expects at least one row back,
                 // because Rows[0] throws when there is none.
                 var info =
                     sb.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(Request.QueryString["type"]));

                 txtname.Text = info.Tables[0].Rows[0]["en_name"].ToString();
                 txtaddres.Text = info.Tables[0].Rows[0]["en_addr"].ToString();
                 txtprincipal.Text = info.Tables[0].Rows[0]["en_principal"].ToString();
                 txtphone.Text = info.Tables[0].Rows[0]["en_phone"].ToString();
                 txtproduct.Text = info.Tables[0].Rows[0]["business_scope"].ToString();
                 txtlicense.Text = info.Tables[0].Rows[0]["license_number"].ToString();
                 txtremark.Text = info.Tables[0].Rows[0]["remarks"].ToString();

                 var info1 = sb.getRegionbycode(Convert.ToInt32(info.Tables[0].Rows[0]["region_id"]));

                 // The unit's region is climbed to the level of the city list; then its province is
                 // chosen and that province's cities reloaded before the city is chosen.
                 while (DropDownList1.Items.FindByValue(info1.Tables[0].Rows[0]["data_type"].ToString()) == null)
                     info1 = sb.getRegionbycode(Convert.ToInt32(info1.Tables[0].Rows[0]["data_type"]));
                 DropDownList1.SelectedValue = info1.Tables[0].Rows[0]["data_type"].ToString();
                 DropDownList1_SelectedIndexChanged(sender, e);
                 // This must follow the reload, since SelectedValue throws if the code is not
                 // among DropDownList2's current items.
                 DropDownList2.SelectedValue = info1.Tables[0].Rows[0]["data_code"].ToString(); 
                 #endregion
             }
        }


        #region 获取二级城市
        /// <summary>
        /// Clears the list before refilling it, so repeated calls replace the cities instead of
        /// appending to them.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int b = Convert.ToInt32(DropDownList1.SelectedItem.Value);

            var dt2 = sb.getRegionbytype(b);
            DropDownList2.Items.Clear();
            for (int i = 0; i < dt2.Tables[0].Rows.Count; i++)
            {
                ListItem s = new ListItem();
                s.Value = dt2.Tables[0].Rows[i][0].ToString();
                s.Text = dt2.Tables[0].Rows[i][1].ToString();
                DropDownList2.Items.Add(s);

            } 
        }
        #endregion

        #region 关闭详情界面
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Sends a script that closes the browser window holding this page.
            Response.Write("<script>window.close();</script>");

        }
        #endregion

        #region 编辑养殖场信息
        protected void Button1_Click(object sender, EventArgs e)
        {

        } 
        #endregion
    }
}

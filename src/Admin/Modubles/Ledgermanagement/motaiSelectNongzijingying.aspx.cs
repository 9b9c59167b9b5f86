/*
 * Fills a read-only view of one record looked up by the `en_id` and `type` query-string values,
 * with fields read by column name from the first returned row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Mis.BLL;
using Mis.DAL;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class motaiSelectNongzijingying : System.Web.UI.Page
    {
        Nongzijingying nzjy = new Nongzijingying();
        protected void Page_Load(object sender, EventArgs e)
        {
            archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            if (!IsPostBack)
            {
                // `Convert.ToInt32` turns a missing query-string value into 0, so absent
                // parameters query with 0 rather than throwing.
                DataSet ds = nzjy.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(Request.QueryString["type"]));
                txtname.Text = ds.Tables[0].Rows[0]["en_name"].ToString();
                txtaddr.Text = ds.Tables[0].Rows[0]["en_addr"].ToString();
                txtprincipal.Text = ds.Tables[0].Rows[0]["en_principal"].ToString();
                txtphone.Text = ds.Tables[0].Rows[0]["en_phone"].ToString();
                txtbusiness_scope.Text = ds.Tables[0].Rows[0]["business_scope"].ToString();
                txtremarks.Text = ds.Tables[0].Rows[0]["remarks"].ToString();
                ddlxingji.SelectedValue = ds.Tables[0].Rows[0]["stars"].ToString();
                // Shown with the value's default string form, not the `yyyy-MM-dd` format the
                // attached picker writes.
                archive_date.Text = ds.Tables[0].Rows[0]["archive_date"].ToString();
            }
        }
    }
}

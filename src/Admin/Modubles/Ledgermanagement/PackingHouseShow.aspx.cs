/*
 * Shows a read-only record looked up by the `Number1` request value. A parameterised query on
 * `en_info`, restricted to one `business_scope`, fills the text boxes and selects the matching
 * drop-down items. The return button closes the window with a return value of 1.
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
    public partial class PackingHouseShow : System.Web.UI.Page
    {
        /// <summary>
        /// Opened and closed by `SqlDataAdapter.Fill` itself, which handles a closed connection
        /// that way.
        /// </summary>
        SqlConnection con = new SqlConnection(Mis.DBUtility.SqlServerHelper.connectionString);
         Mis.BLL.PackingHouseInFo bll = new Mis.BLL.PackingHouseInFo();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without `Number1` the form stays blank.
                if (Request["Number1"] != null)
                {
                    int Number1 = Convert.ToInt32(Request["Number1"].ToString());
                    // Column order matters: fields are read by index below, and index 5 (`en_id`)
                    // is skipped.
                    string Sql = "SELECT [en_name], [en_addr],[en_principal],[en_phone],[en_type_id], [en_id], [license_number],[archive_date],[stars] FROM [en_info] WHERE ( [business_scope] ='食品生产' and [en_id]=@en_id) ";
                    SqlDataAdapter da = new SqlDataAdapter(Sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@en_id", Number1.ToString());
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    // Only the first row is read, so the id is expected to match an existing
                    // record.
                    txt_name.Text = ds.Tables[0].Rows[0][0].ToString();
                    txt_addr3.Text = ds.Tables[0].Rows[0][1].ToString();
                    txt_principal.Text = ds.Tables[0].Rows[0][2].ToString();
                    txt_phone.Text = ds.Tables[0].Rows[0][3].ToString();
                    // The stored type id and stars value must equal an item value in their lists,
                    // since `DropDownList` rejects unknown `SelectedValue`s.
                    ddl_typeid.SelectedValue = ds.Tables[0].Rows[0][4].ToString();
                    txt_license.Text = ds.Tables[0].Rows[0][6].ToString();
                    // Parsed and reformatted so only the date part shows, e.g. a stored date with
                    // a time prints just `yyyy-MM-dd`.
                    txt_archive.Text = Convert.ToDateTime(ds.Tables[0].Rows[0][7].ToString()).ToString("yyyy-MM-dd");
                    ddl_stars.SelectedValue = ds.Tables[0].Rows[0][8].ToString();

                }
            }
        }

        protected void btn_return_Click(object sender, EventArgs e)
        {
            // Written straight into the response, so the browser closes the window as the page
            // loads.
            Response.Write("<script>window.returnValue=1;window.close();</script>");
        }
    }
}

/*
 * Loads one record for the en_id request value and copies its columns into the form's text boxes
 * and star drop-down, on first load only. bind_data first follows a chain of three region lookups
 * through the shitangcaiwu business object. It then reads the record and takes each field by fixed
 * column position.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Mis.BLL;
namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class shitanfcaiwuEideit1 : System.Web.UI.Page
    {
        private DateTime archive_date;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first request; on postback the controls keep their posted values and are
            // not reloaded.
            if (!Page.IsPostBack)
            {
                txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");              
                bind_data();
                Response.Cache.SetCacheability(HttpCacheability.NoCache);//这句话可以火狐下刷新后不会丢失
            }
        }
        Mis.BLL.shitangcaiwu tyjg = new Mis.BLL.shitangcaiwu();
        public void bind_data()
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);//这句话可以火狐下刷新后不会丢失
            DataSet ds = tyjg.getRegionbytype(1);
            // Each lookup takes the first row, so an empty result throws here. Column 2 of the
            // type-1 row selects the next type, and that row's column 0 selects the list.
            ds = tyjg.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][2]));
            DataSet ds1 = tyjg.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][0]));


            for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
            {
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();  // 声明列表项对象
                li.Value = ds1.Tables[0].Rows[i][0].ToString();  // 设定该列表项的值
                li.Text = ds1.Tables[0].Rows[i][1].ToString();   //为列表项设置文本（显示在窗体中的信息）
            }
           
            // A missing en_id converts to 0. The record needs at least 23 columns, since index 22
            // is read below.
            DataSet ds3 = tyjg.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["en_id"]), 200403);
            txt_Name.Text = ds3.Tables[0].Rows[0][1].ToString();
            txt_Address.Text = ds3.Tables[0].Rows[0][4].ToString();
            txt_principal.Text = ds3.Tables[0].Rows[0][5].ToString();
            txt_phone.Text = ds3.Tables[0].Rows[0][6].ToString();
            txt_license_number.Text = ds3.Tables[0].Rows[0][8].ToString();
            txtremarks.Text = ds3.Tables[0].Rows[0][18].ToString();
            
            // The date column goes through its string form, so it must parse in the server's
            // culture.
            archive_date = Convert.ToDateTime(ds3.Tables[0].Rows[0][21].ToString());
            txt_archive_date.Text =Convert.ToString(archive_date);
            ddlstars.Text = ds3.Tables[0].Rows[0][22].ToString();
        }
    }
}

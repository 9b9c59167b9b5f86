/*
 * Add form for a new record of type 200302. On first load, three cascading region dropdowns are
 * seeded: level one holds the children of code 1001. Each lower level holds the children of the
 * first item in the level above it. Changing level one refills levels two and three, and changing
 * level two refills level three. Saving inserts the record under the level-three code, with an
 * address that begins with the three region names. On success it shows an alert, sets returnValue
 * to 1 and closes the window.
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
namespace Mis.Web.Admin.Modubles.Ledgermanagement
{   
    public partial class ModitiesyAdd : System.Web.UI.Page
    {
        jiuleixiaoshou jlxs = new jiuleixiaoshou();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The client-side check() must return true, or the click does not post back.
            btn_OK.Attributes.Add("onclick", "return check()");
            txt_archive_date.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd'})");
            
            if (!IsPostBack)
            {
                DataSet table1 = jlxs.getRegionbytype(1001);
                for (int i = 0; i < table1.Tables[0].Rows.Count; i++)
                {
                    ListItem items = new ListItem();
                    items.Value = table1.Tables[0].Rows[i][0].ToString();
                    items.Text = table1.Tables[0].Rows[i][1].ToString();
                    DropDownList1.Items.Add(items);
                }
                // SelectedItem is the first item added, so level two is built from the first
                // level-one entry; code 1001 must have at least one child, or SelectedItem is
                // null.
                int rid = Convert.ToInt32(DropDownList1.SelectedItem.Value);
                DataSet table2 = jlxs.getRegionbytype(rid);
                for(int i=0;i<table2.Tables[0].Rows.Count;i++)
                {
                    ListItem items = new ListItem();
                    items.Value = table2.Tables[0].Rows[i][0].ToString();
                    items.Text = table2.Tables[0].Rows[i][1].ToString();
                    DropDownList2.Items.Add(items);
                }
                // Level three is likewise built from the first level-two entry.
                int nrid = Convert.ToInt32(DropDownList2.SelectedItem.Value);
                DataSet table3 = jlxs.getRegionbytype(nrid);
                for (int i = 0; i < table3.Tables[0].Rows.Count; i++)
                {
                    ListItem items = new ListItem();
                    items.Value = table3.Tables[0].Rows[i][0].ToString();
                    items.Text = table3.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(items);
                }
            }
        }
        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_OK_Click(object sender, EventArgs e)
        {
            // The region is the level-three code. The address joins the three region names and the
            // trimmed typed address with no separators; for example, names A, B and C with the
            // text " 12 Road " give "ABC12 Road". The archive date is parsed from the text box.
            int rows = jlxs.addSpeciesBreedinginfo(txt_en_name.Text,200302, Convert.ToInt32(DropDownList3.SelectedValue),DropDownList1.SelectedItem.Text+DropDownList2.SelectedItem.Text+DropDownList3.SelectedItem.Text+txt_en_addr.Text.ToString().Trim(),Convert.ToInt32(DropDownList4.SelectedItem.Value),txt_en_principal.Text,txt_phone.Text,txt_business_scope.Text,txt_remarks.Text,Convert.ToDateTime(txt_archive_date.Text));
            // If rows is 0 or less, no message is shown and the window stays open.
            if (rows > 0)
            {
                // window.returnValue=1 hands the value 1 to the window that opened this one before
                // it closes.
                this.Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('添加成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }
        protected void btn_return_Click(object sender, EventArgs e)
        {
            Response.Write("<script>window.close();</script>");
        }
        /// <summary>
        /// 选择一级菜单下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int rid = Convert.ToInt32(DropDownList1.SelectedItem.Value);
            DataSet dss = jlxs.getRegionbytype(rid);
            DropDownList2.DataSource = dss;
            DropDownList2.DataTextField = "data_name";
            DropDownList2.DataValueField = "data_code";
            DropDownList2.DataBind();
            // Cascades to level three using the first level-two item; the handler reads neither
            // argument, so passing nulls is allowed. If level two is empty, level three is
            // cleared.
            if (DropDownList2.Items.Count > 0) DropDownList2_SelectedIndexChanged(null, null); else DropDownList3.Items.Clear();
       
        }
        /// <summary>
        /// 选择二级菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty value adds the placeholder 无数据 with value 0 instead of looking up children.
            if (DropDownList2.SelectedItem.Value == "")
            {
                ListItem list = new ListItem("无数据", "0");
                DropDownList3.Items.Add(list);
                return;
            }
            int rid = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet dss = jlxs.getRegionbytype(rid);
            DropDownList3.DataSource = dss;
            DropDownList3.DataTextField = "data_name";
            DropDownList3.DataValueField = "data_code";
            DropDownList3.DataBind();
        }
   }
}

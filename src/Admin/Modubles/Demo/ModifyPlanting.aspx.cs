/*
 * Edits, adds or shows one enterprise ledger record, whose location is picked through three
 * cascading region lists: DropDownList2, then 3, then 4. On first load, Page_Load reads the flag
 * query value. "modify" and "detail" call bind_data to fill the form from the record named by
 * en_id and type. "add" fills the three lists from region lookups and sets d12 to today. The two
 * SelectedIndexChanged handlers rebuild the lists below the changed one and show or hide them by
 * whether rows came back. Button4_Click1 then saves through the shared Spaciesbreeding object,
 * taking the region id from the deepest list that is still visible.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Mis.Web.Admin;
using Mis.DBUtility;
using Mis.BLL;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class ModifyPlanting : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object used for every region lookup and for reading, adding and updating
        /// the record; each page instance creates its own.
        /// </summary>
        Spaciesbreeding sb = new Spaciesbreeding();
        #region 加载页面
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled only on the first request; on postbacks view state restores them,
            // and filling them again would append duplicate items.
            if (!IsPostBack)//第一次加载页面
            {
                // A flag other than modify, add or detail leaves the form unfilled.
                if (Request.QueryString["flag"] == "modify")//种植
                {
                    bind_data();
                    Label9.Text = "修改种养殖台帐信息";
                }
                else if (Request.QueryString["flag"] == "add")//种植	
                {
                    Label9.Text = "新增种养殖台帐信息";
                    // Response caching is switched off so the browser fetches a fresh add form
                    // rather than a cached one.
                    Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    DataSet ds;
                    ds= sb.getRegionbytype(1);
                    ds = sb.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][2]));//市

                    //绑定所有区县及下面的乡镇
                    int pid = 1001;//qx 区县布局
                    ds = sb.getRegionbytype(pid);

                    // Each row supplies column 0 as the item value and column 1 as the shown text;
                    // every list on this page is filled this way.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                    {
                        ListItem li = new ListItem();
                        li.Value = ds.Tables[0].Rows[i][0].ToString();
                        li.Text = ds.Tables[0].Rows[i][1].ToString();
                        DropDownList2.Items.Add(li);
                    }
                    // No selection exists yet, so SelectedItem is the first item added, and list 3
                    // gets the rows for list 2's first entry; list 4 follows list 3 the same way
                    // below. If list 2 got no rows, SelectedItem is null and this line throws.
                    ds = sb.getRegionbytype(Convert.ToInt32(DropDownList2.SelectedItem.Value));
                    for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                    {
                        ListItem li = new ListItem();
                        li.Value = ds.Tables[0].Rows[i][0].ToString();
                        li.Text = ds.Tables[0].Rows[i][1].ToString();
                        DropDownList3.Items.Add(li);
                    }
                    ds = sb.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedItem.Value));
                    for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                    {
                        ListItem li = new ListItem();
                        li.Value = ds.Tables[0].Rows[i][0].ToString();
                        li.Text = ds.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(li);
                    }
                    // Today is written as yyyy-MM-dd, a form that Convert.ToDateTime in
                    // Button4_Click1 reads back.
                    d12.Value = DateTime.Now.ToString("yyyy-MM-dd");
                }
                else if (Request.QueryString["flag"] == "detail")//种植
                {
                    Label9.Text = "种养殖台帐详细信息";
                    bind_data();
                    // Detail mode shows the same filled form as modify but hides Button4.
                    Button4.Visible = false;
                }
            }
        }
        #endregion

        #region 查看
        /// <summary>
        /// Fills list 2 from the region reached through the value 1, loads the record for the en_id
        /// and type query values into the fields, then fills lists 4 and 3 from the record's
        /// region_id and selects entries in lists 4, 3 and 2. Every lookup reads Rows[0] without a
        /// count check, so a record or region that is not found throws IndexOutOfRangeException.
        /// </summary>
        public void bind_data()
        {
            Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            DataSet ds;
            ds = sb.getRegionbytype(1);
            // Column 2 of the first row is passed on as the next lookup value, and column 0 of
            // that result's first row keys the rows loaded into list 2.
            ds = sb.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][2]));//市

            DataSet ds2 = sb.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][0]));//qx 区县布局
            for (int i = 0; i < ds2.Tables[0].Rows.Count; ++i)
            {
                ListItem li = new ListItem();
                li.Value = ds2.Tables[0].Rows[i][0].ToString();
                li.Text = ds2.Tables[0].Rows[i][1].ToString();
                DropDownList2.Items.Add(li);
            }

            // A missing en_id or type query value becomes 0, because Convert.ToInt32 returns 0 for
            // a null string.
            DataSet enterpriseDS = sb.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request.QueryString["en_id"]), Convert.ToInt32(Request.QueryString["type"]));//取得企业数据
                    txtname.Text = enterpriseDS.Tables[0].Rows[0]["en_name"].ToString();
                    txtaddres.Text = enterpriseDS.Tables[0].Rows[0]["en_addr"].ToString();
                    txtprincipal.Text = enterpriseDS.Tables[0].Rows[0]["en_principal"].ToString();
                    txtphone.Text = enterpriseDS.Tables[0].Rows[0]["en_phone"].ToString();
                    // If this list already has items and the stored value matches none of them,
                    // the assignment throws ArgumentOutOfRangeException; the other SelectedValue
                    // assignments below follow the same rule.
                    DropDownList5.SelectedValue = enterpriseDS.Tables[0].Rows[0]["business_scope"].ToString();
                    txtlicense.Text = enterpriseDS.Tables[0].Rows[0]["license_number"].ToString();
                    txtremark.Text = enterpriseDS.Tables[0].Rows[0]["remarks"].ToString();
                    // Reformatting to yyyy-MM-dd drops the time part; a DBNull archive_date makes
                    // Convert.ToDateTime throw.
                    d12.Value = Convert.ToDateTime(enterpriseDS.Tables[0].Rows[0]["archive_date"]).ToString("yyyy-MM-dd");
                    DropDownList1.SelectedValue = enterpriseDS.Tables[0].Rows[0]["stars"].ToString();

                     // The record's region_id is looked up by code. Column 2 of that region row
                     // keys the rows put into list 4, and the row's data_code is then selected in
                     // list 4.
                     DataSet qx = sb.getRegionbycode(Convert.ToInt32(enterpriseDS.Tables[0].Rows[0]["region_id"]));//区县
                    DataSet xz = sb.getRegionbytype(Convert.ToInt32(qx.Tables[0].Rows[0][2]));//乡镇
                    // List 4 is shown only when rows exist. This matters because Button4_Click1
                    // picks the saved region from the deepest visible list.
                    if (xz.Tables[0].Rows.Count > 0)
                    {
                        DropDownList4.Visible = true;
                        for (int i = 0; i < xz.Tables[0].Rows.Count; ++i)
                        {
                            ListItem li = new ListItem();
                            li.Value = xz.Tables[0].Rows[i][0].ToString();
                            li.Text = xz.Tables[0].Rows[i][1].ToString();
                            DropDownList4.Items.Add(li);
                        }

                    }
                    DropDownList4.SelectedValue = qx.Tables[0].Rows[0]["data_code"].ToString();//区县
                    //根据区县查出乡镇
                    DataSet ds3 = sb.getRegionbycode(Convert.ToInt32(qx.Tables[0].Rows[0][2]));//市
                    // Column 2 of the region row found through ds3 keys the rows loaded into list
                    // 3.
                    xz = sb.getRegionbytype(Convert.ToInt32(ds3.Tables[0].Rows[0][2]));
                    if (xz.Tables[0].Rows.Count > 0)
                    {
                        DropDownList3.Visible = true;
                        for (int i = 0; i < xz.Tables[0].Rows.Count; ++i)
                        {
                            ListItem li = new ListItem();
                            li.Value = xz.Tables[0].Rows[i][0].ToString();
                            li.Text = xz.Tables[0].Rows[i][1].ToString();
                            DropDownList3.Items.Add(li);
                        }
                    }
                    DropDownList3.SelectedValue = qx.Tables[0].Rows[0][2].ToString();
                    // bs is looked up from data_type of the first list-3 row. When bs has rows,
                    // list 3's selection becomes ds3's data_code and list 2's becomes bs's
                    // data_code; otherwise the selection from the line above stands.
                    DataSet bs = sb.getRegionbycode(Convert.ToInt32(xz.Tables[0].Rows[0]["data_type"]));
                    if (bs.Tables[0].Rows.Count > 0)
                    {
                        DropDownList3.SelectedValue = ds3.Tables[0].Rows[0]["data_code"].ToString();//乡镇
                    }
                    if (bs.Tables[0].Rows.Count > 0)
                    {
                        DropDownList2.SelectedValue = bs.Tables[0].Rows[0]["data_code"].ToString();//镇
                    }
                    
        }
        #endregion
        #region 关闭
        /// <summary>
        /// The close script is written ahead of the page markup; nothing entered in the form is
        /// saved.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Write("<script>window.close();</script>");
        }
        #endregion
        #region 下拉列表事件
        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        protected void Button3_Click(object sender, EventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Rebuilds the lists below list 2. List 3 gets the rows for the new list-2 value, and list
        /// 4 gets the rows for list 3's first item. A list whose lookup returns nothing is emptied
        /// and hidden, so Button4_Click1 falls back to the next list up.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cityId = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet ds = sb.getRegionbytype(cityId);
            DropDownList3.Items.Clear();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;

                for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(li);
                }
                // Right after the clear and refill, SelectedValue is the first item's value, so
                // list 4 follows list 3's first entry.
                DataSet dt = sb.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (dt.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < dt.Tables[0].Rows.Count; ++i)
                    {
                        ListItem li = new ListItem();
                        li.Value = dt.Tables[0].Rows[i][0].ToString();
                        li.Text = dt.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(li);
                    }
                }
                else
                {
                    DropDownList4.Items.Clear();
                    DropDownList4.Visible = false;
                }
            }
            else
            {
                DropDownList3.Items.Clear();
                DropDownList3.Visible = false;
                DropDownList4.Items.Clear();
                DropDownList4.Visible = false;
            }
        }

        /// <summary>
        /// Refills list 4 for the new list-3 value. When no rows come back, list 4 is only hidden:
        /// its old items remain, but they are ignored on save because the list is not visible.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int district = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet ds = sb.getRegionbytype(district);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                {
                    ListItem li = new ListItem();
                    li.Value = ds.Tables[0].Rows[i][0].ToString();
                    li.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(li);
                }
            }
            else
            {
                DropDownList4.Visible = false;
            }
        }
        /// <summary>
        /// Saves the form. modify updates the record named by en_id, and add inserts a record for
        /// the type query value. The region id comes from the first visible list in the order 4, 3,
        /// 2; for example, with list 4 hidden the list-3 value is stored. result stays 0 when no
        /// list is visible or the call returns 0, and then no message is shown and the window stays
        /// open.
        /// </summary>
        protected void Button4_Click1(object sender, EventArgs e)
        {
            int result;
            //----------修改
            if (Request.QueryString["flag"] == "modify")
            {
                result = 0;
                if (DropDownList4.Visible == true)
                {
                    // The update passes d12 as its raw string, while add converts it first.
                    result = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txtname.Text, Convert.ToInt32(DropDownList4.SelectedValue), txtaddres.Text,
                    txtprincipal.Text, txtphone.Text, DropDownList5.SelectedValue.ToString(), txtlicense.Text, txtremark.Text.ToString(), d12.Value.ToString(), Convert.ToInt32(DropDownList1.SelectedValue));
                }
                else if (DropDownList3.Visible == true)
                {
                    result = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txtname.Text, Convert.ToInt32(DropDownList3.SelectedValue), txtaddres.Text,
                    txtprincipal.Text, txtphone.Text, DropDownList5.SelectedValue.ToString(), txtlicense.Text, txtremark.Text.ToString(), d12.Value.ToString(), Convert.ToInt32(DropDownList1.SelectedValue));
                }
                else if (DropDownList2.Visible == true)
                {
                    result = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["en_id"]), txtname.Text, Convert.ToInt32(DropDownList2.SelectedValue), txtaddres.Text,
                    txtprincipal.Text, txtphone.Text, DropDownList5.SelectedValue.ToString(), txtlicense.Text, txtremark.Text.ToString(), d12.Value.ToString(), Convert.ToInt32(DropDownList1.SelectedValue));

                }
                if (result > 0)
                {
                    // The alert-and-close script is placed at the end of the form;
                    // window.returnValue is the value a showModalDialog caller receives.
                    this.Page.RegisterStartupScript("1", "<script>alert('修改成功');window.returnValue=1;window.close();</script>");
                }

            }
            else if (Request.QueryString["flag"] == "add")
            {
                result = 0;
                //-----------添加企业信息
                if (DropDownList4.Visible == true)
                {
                    // Convert.ToDateTime throws FormatException if the d12 text is not a date.
                    result = sb.addSpeciesBreedinginfo(txtname.Text, Convert.ToInt32(Request.QueryString["type"]), Convert.ToInt32(DropDownList4.SelectedValue), txtaddres.Text, txtprincipal.Text,
                      txtphone.Text, DropDownList5.SelectedValue.ToString(), txtlicense.Text, txtremark.Text, Convert.ToDateTime(d12.Value), Convert.ToInt32(DropDownList1.SelectedValue));
                }
                else if (DropDownList3.Visible == true)
                {
                    result = sb.addSpeciesBreedinginfo(txtname.Text, Convert.ToInt32(Request.QueryString["type"]), Convert.ToInt32(DropDownList3.SelectedValue), txtaddres.Text, txtprincipal.Text,
                     txtphone.Text, DropDownList5.SelectedValue.ToString(), txtlicense.Text, txtremark.Text, Convert.ToDateTime(d12.Value), Convert.ToInt32(DropDownList1.SelectedValue));
                }

                else if (DropDownList2.Visible == true)
                {
                    result = sb.addSpeciesBreedinginfo(txtname.Text, Convert.ToInt32(Request.QueryString["type"]), Convert.ToInt32(DropDownList2.SelectedValue), txtaddres.Text, txtprincipal.Text,
                     txtphone.Text, DropDownList5.SelectedValue.ToString(), txtlicense.Text, txtremark.Text, Convert.ToDateTime(d12.Value), Convert.ToInt32(DropDownList1.SelectedValue));
                }


                if (result > 0)
                {
                    // Add writes its script straight into the response ahead of the page markup
                    // rather than registering it.
                    Response.Write("<script>alert('添加成功');window.returnValue=1;window.close();</script>");
                }

            }
        }
    }
}

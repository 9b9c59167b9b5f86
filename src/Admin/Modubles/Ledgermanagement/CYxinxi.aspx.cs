/*
 * Backs a form that edits the enterprise record named by the Number request value. On first load
 * it reads the record, copies its fields into the controls, and rebuilds the three-level region
 * cascade upward from the stored region. Each list then shows the siblings of the matching
 * ancestor, with that ancestor selected. The cascade handlers work as on the add form.
 * Button1_Click updates the record with the same Number through the shared instance sb.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Mis.BLL;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class CYxinxi : System.Web.UI.Page
    {
        canyin sb = new canyin();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bind_data();
            }
        }


        /// <summary>
        /// Every lookup here reads row 0 of its result, so each query, including the one for the
        /// record itself, must return at least one row or the load throws.
        /// </summary>
        public void bind_data()
        {
            this.Context.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);//禁用浏览器缓存   

            // DropDownList2's items come from a three-step lookup. Type 1 gives a row whose column
            // 2 is the next type. That gives a row whose column 0 is the type whose rows fill the
            // list.
            DataSet dc = sb.getRegionbytype(1);
            dc = sb.getRegionbytype(Convert.ToInt32(dc.Tables[0].Rows[0][2]));
            DataSet region = sb.getRegionbytype(Convert.ToInt32(dc.Tables[0].Rows[0][0]));
            for (int i = 0; i < region.Tables[0].Rows.Count; i++)
            {
                ListItem lt = new ListItem();
                lt.Value = region.Tables[0].Rows[i][0].ToString();
                lt.Text = region.Tables[0].Rows[i][1].ToString();
                DropDownList2.Items.Add(lt);
            }

            // Loads the record by Number with the fixed type 200401. If the request has no Number,
            // Convert.ToInt32 of the null string gives 0.
            DataSet DS2 = sb.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["Number"]), 200401);
            // Setting Text on a list selects the item with that value. Because this is a
            // programmatic change, it raises no SelectedIndexChanged, so this load does not update
            // div_top.
            DropDownList1.Text = DS2.Tables[0].Rows[0]["en_type_id"].ToString();
            txt_name.Text = DS2.Tables[0].Rows[0]["en_name"].ToString();
            txt_addr.Text = DS2.Tables[0].Rows[0]["en_addr"].ToString();
            txtFZR.Text = DS2.Tables[0].Rows[0]["en_principal"].ToString();
            txt_phone.Text = DS2.Tables[0].Rows[0]["en_phone"].ToString();
            txt_bianhao.Text = DS2.Tables[0].Rows[0]["license_number"].ToString();
            DropDownList5.SelectedValue = DS2.Tables[0].Rows[0]["stars"].ToString();
            txt_Rq.Text = DS2.Tables[0].Rows[0]["archive_date"].ToString();
            txt_beizhu.Text = DS2.Tables[0].Rows[0]["remarks"].ToString();

            // The stored region is treated as a DropDownList4 item. Its row's column 2 is the
            // parent code, and the parent's children fill DropDownList4, the same query
            // DropDownList3_SelectedIndexChanged runs for a selected parent.
            DataSet DS = sb.getRegionbycode(Convert.ToInt32(DS2.Tables[0].Rows[0]["region_id"]));
            DataSet XZQH = sb.getRegionbytype(Convert.ToInt32(DS.Tables[0].Rows[0][2]));


            // This branch only ever turns DropDownList4 on. With no rows, its visibility stays as
            // it was, and Button1_Click later uses that flag to choose the region id.
            if (XZQH.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Visible = true;
                for (int i = 0; i < XZQH.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = XZQH.Tables[0].Rows[i][0].ToString();
                    lt.Text = XZQH.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(lt);
                }
            }
            DropDownList4.SelectedValue = DS.Tables[0].Rows[0]["data_code"].ToString();

            // One level up: the parent's own row gives the grandparent code in column 2. The
            // grandparent's children fill DropDownList3, and the parent code, column 2 of the
            // region row, is selected there.
            XZQH = sb.getRegionbycode(Convert.ToInt32(DS.Tables[0].Rows[0][2]));
            XZQH = sb.getRegionbytype(Convert.ToInt32(XZQH.Tables[0].Rows[0][2]));

            if (XZQH.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                for (int i = 0; i < XZQH.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = XZQH.Tables[0].Rows[i][0].ToString();
                    lt.Text = XZQH.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(lt);
                }
            }

            DropDownList3.SelectedValue = DS.Tables[0].Rows[0][2].ToString();

            // This looks up the row whose code equals the data_type of the first DropDownList3
            // item, the district, and that code is selected in DropDownList2.
            DS = sb.getRegionbycode(Convert.ToInt32(XZQH.Tables[0].Rows[0]["data_type"]));
            // If this lookup finds no row, DropDownList2 keeps its first item as the selection.
            if (DS.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = DS.Tables[0].Rows[0]["data_code"].ToString();
            }

            if (DS.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = DS.Tables[0].Rows[0]["data_code"].ToString();
            }


        }


        /// <summary>
        /// Writes the form over the record with the same Number. The region id is chosen as on the
        /// add form: DropDownList4's value if visible, else DropDownList3's if visible, else
        /// DropDownList2's. If the user changes no list, the region loaded in bind_data is saved
        /// again.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            int add = 0;

            if (DropDownList4.Visible == true)
            {
                add = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request["Number"]), Convert.ToInt32(DropDownList1.SelectedValue), txt_name.Text, Convert.ToInt32(DropDownList4.SelectedValue),
               txt_addr.Text, txtFZR.Text, txt_phone.Text, txt_bianhao.Text, Convert.ToInt32(DropDownList5.SelectedValue), txt_Rq.Text, txt_beizhu.Text);
            }
            else
            {
                add = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request["Number"]), Convert.ToInt32(DropDownList1.SelectedValue), txt_name.Text, Convert.ToInt32(DropDownList3.Visible ? DropDownList3.SelectedValue : DropDownList2.SelectedValue),
               txt_addr.Text, txtFZR.Text, txt_phone.Text, txt_bianhao.Text, Convert.ToInt32(DropDownList5.SelectedValue), txt_Rq.Text, txt_beizhu.Text);
            }
            // A positive result shows the message, sets window.returnValue to 1 and closes the
            // window; otherwise nothing is shown.
            if (add > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('修改成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }

        /// <summary>
        /// Maps the four known type values to the small, medium, large and extra-large header
        /// texts; any other value leaves the current text.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropDownList1.SelectedValue == "20040101")
            {
                div_top.InnerText = "小型餐饮服务企业";
            }

            if (DropDownList1.SelectedValue == "20040102")
            {
                div_top.InnerText = "中型餐饮服务企业";
            }
            if (DropDownList1.SelectedValue == "20040103")
            {
                div_top.InnerText = "大型餐饮服务企业";
            }
            if (DropDownList1.SelectedValue == "20040104")
            {
                div_top.InnerText = "特大型餐饮服务企业";
            }
        }
        /// <summary>
        /// DropDownList3 gets the children of the new DropDownList2 value, and DropDownList4 gets
        /// those of DropDownList3's first item. Any level without rows is cleared and hidden, so
        /// the save falls back to the list above it.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dataType = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet DS = sb.getRegionbytype(dataType);
            DropDownList3.Items.Clear();
            if (DS.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = DS.Tables[0].Rows[i][0].ToString();
                    lt.Text = DS.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(lt);
                }

                // After the refill no item is selected, so SelectedValue is the first new item's
                // value.
                DataSet cc = sb.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (cc.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < cc.Tables[0].Rows.Count; i++)
                    {
                        ListItem lt = new ListItem();
                        lt.Value = cc.Tables[0].Rows[i][0].ToString();
                        lt.Text = cc.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(lt);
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
        /// When the new value has no children, DropDownList4 is hidden but keeps its old items.
        /// Button1_Click skips it while it is hidden.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dataType = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet DS = sb.getRegionbytype(dataType);
            if (DS.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = DS.Tables[0].Rows[i][0].ToString();
                    lt.Text = DS.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(lt);
                }
            }
            else
            {
                DropDownList4.Visible = false;
            }
        }
    }
}

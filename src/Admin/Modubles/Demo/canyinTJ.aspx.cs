/*
 * Backs a form that adds an enterprise record. On first load it fills a three-level region
 * cascade, DropDownList2 then 3 then 4, where each list holds the rows getRegionbytype returns for
 * the selected value of the list above. The two SelectedIndexChanged handlers rebuild the lower
 * lists when a choice changes and hide any level that has no rows. Button1_Click then saves the
 * deepest visible region's value with the other fields through the shared instance cy.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mis.BLL;
using Mis.Model;

namespace Mis.Web.Admin.Modubles.Demo
{
    public partial class canyinTJ : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by every handler of the page instance; all region lookups and the save go through
        /// it.
        /// </summary>
        canyin cy = new canyin();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled only on the first request; on postbacks the change handlers below
            // rebuild them instead, so user selections are not reset.
            if (!IsPostBack)
            {
                this.Context.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);//禁用浏览器缓存 

                DataSet regions1 = cy.getRegionbytype(2004);
                // The result of this and the call before it is never read. Each call still makes a
                // round trip, and this one throws if the first query returns no rows.
                regions1 = cy.getRegionbytype(Convert.ToInt32(regions1.Tables[0].Rows[0][2]));


                DataSet regions = cy.getRegionbytype(2);
                regions = cy.getRegionbytype(Convert.ToInt32(regions.Tables[0].Rows[0][2]));
                int dataid = 1001;

                // The top list comes from the fixed type 1001. Each row becomes an item with
                // column 0 as value and column 1 as text, the layout every list on this page uses.
                DataSet regs = cy.getRegionbytype(dataid);
                for (int i = 0; i < regs.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = regs.Tables[0].Rows[i][0].ToString();
                    lt.Text = regs.Tables[0].Rows[i][1].ToString();
                    DropDownList2.Items.Add(lt);
                }

                // Nothing has been selected yet, so SelectedItem is the first item added above,
                // and DropDownList3 gets that item's children. This needs at least one row in
                // DropDownList2, or SelectedItem is null and the call throws.
                regs = cy.getRegionbytype(Convert.ToInt32(DropDownList2.SelectedItem.Value));
                for (int i = 0; i < regs.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = regs.Tables[0].Rows[i][0].ToString();
                    lt.Text = regs.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(lt);
                }

                // Same step one level down: DropDownList4 gets the children of DropDownList3's
                // first item. Unlike the handlers, this load never hides a list that comes back
                // empty.
                regs = cy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedItem.Value));

                for (int i = 0; i < regs.Tables[0].Rows.Count; i++)
                {
                    ListItem lt = new ListItem();
                    lt.Value = regs.Tables[0].Rows[i][0].ToString();
                    lt.Text = regs.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(lt);
                }
            }
        }


        /// <summary>
        /// The region id is the deepest visible list's value: DropDownList4 if shown, else
        /// DropDownList3 if shown, else DropDownList2. For example, with DropDownList4 hidden and
        /// DropDownList3 showing value 12, 12 is stored. Every list read needs a selection, because
        /// Convert.ToInt32 throws on the empty SelectedValue of an empty list.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            int add = 0;
            if (DropDownList4.Visible == true)
            {
                add = cy.addSpeciesBreedinginfo(Convert.ToInt32(DropDownList1.SelectedValue), txt_name.Text, Convert.ToInt32(DropDownList4.SelectedValue),
               txt_addr.Text, txtFZR.Text, txt_phone.Text, txt_bianhao.Text, Convert.ToInt32(DropDownList5.SelectedValue), txt_Rq.Text, txt_beizhu.Text);
            }
            else
            {
                add = cy.addSpeciesBreedinginfo(Convert.ToInt32(DropDownList1.SelectedValue), txt_name.Text, Convert.ToInt32(DropDownList3.Visible ? DropDownList3.SelectedValue : DropDownList2.SelectedValue),
               txt_addr.Text, txtFZR.Text, txt_phone.Text, txt_bianhao.Text, Convert.ToInt32(DropDownList5.SelectedValue), txt_Rq.Text, txt_beizhu.Text);
            }

            // Only a positive result counts as success. A startup script then shows the message,
            // sets window.returnValue to 1 and closes the window; otherwise nothing is shown.
            if (add > 0)
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('添加成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }

        /// <summary>
        /// Rebuilds DropDownList3 from the children of the new DropDownList2 value and
        /// DropDownList4 from the children of DropDownList3's first item. A level with no rows is
        /// cleared and hidden, so Button1_Click falls back to the list above it.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dataType = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet DS = cy.getRegionbytype(dataType);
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

                // After the clear and refill no item is selected, so SelectedValue is the first
                // new item's value.
                DataSet cc = cy.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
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
        /// Refills DropDownList4 from the children of the new DropDownList3 value. When there are
        /// none, it only hides the list and keeps the old items; Button1_Click checks Visible
        /// first, so those items are not saved.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dataType = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet DS = cy.getRegionbytype(dataType);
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
        /// <summary>
        /// Sets the header from the selected type. The four known values map to small, medium,
        /// large and extra-large catering service enterprise, and any other value leaves the
        /// previous text in place.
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
    }
}

/*
 * Edit form for one record, whose id comes from the "Number" query-string value. On first load it
 * fills the type list and the region lists, copies the record's fields into the text boxes, then
 * climbs the region hierarchy from the record's region_id to preselect DropDownList4, 3, 2 and 6,
 * one level each. Region lists cascade downward (6 → 2 → 3 → 4): each change handler loads the
 * children of the selected code with getRegionbytype and shows or hides the lower lists.
 * Visibility is shared state: Button1 saves the deepest visible region list's value together with
 * the edited fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

namespace Mis.Web.Admin.Modubles.Ledgermanagement
{
    public partial class canyinTJ1 : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object shared by every lookup and by the update call.
        /// </summary>
        Mis.BLL.canyin sb = new Mis.BLL.canyin();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so a postback does not overwrite the user's edits
            // and cascade choices with the stored values.
            if (!IsPostBack)
            {
                bind_data();
            }
        }
        //绑定数据
        public void bind_data()
        {
            // Tells the browser not to cache the form, so reopening it always shows current stored
            // data.
            Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            DataSet s = sb.getRegionbytype(2004);
            s = sb.getRegionbytype(Convert.ToInt32(s.Tables[0].Rows[0][2]));
            // Each lookup row carries its code in column 0 and its display text in column 1; this
            // pattern fills every list on the page.
            int type = 200401;
            DataSet dd = sb.getRegionbytype(type);
            for (int i1 = 0; i1 < dd.Tables[0].Rows.Count; i1++)
            {
                ListItem ls = new ListItem();
                ls.Value = dd.Tables[0].Rows[i1][0].ToString();
                ls.Text = dd.Tables[0].Rows[i1][1].ToString();
                DropDownList1.Items.Add(ls);
            }

            //所属行政区域

            DataSet ds = sb.getRegionbytype(1);
            // Two lookups lead to the parent code for DropDownList2: the first row's column 2 is
            // looked up, and that result's first row's column 0 becomes the parent whose children
            // are listed.
            ds = sb.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][2]));
            DataSet ds1 = sb.getRegionbytype(Convert.ToInt32(ds.Tables[0].Rows[0][0]));
            for (int i1 = 0; i1 < ds1.Tables[0].Rows.Count; i1++)
            {
                ListItem ls = new ListItem();
                ls.Value = ds1.Tables[0].Rows[i1][0].ToString();
                ls.Text = ds1.Tables[0].Rows[i1][1].ToString();
                DropDownList2.Items.Add(ls);
            }

            // Every field below is read from the first row, so the id must match a stored record.
            DataSet ds2 = sb.getSpeciesBreedinginfoByEn_ID(Convert.ToInt32(Request["Number"]), 200401);
            DropDownList1.Text = ds2.Tables[0].Rows[0]["en_type_id"].ToString();
            txt_name.Text = ds2.Tables[0].Rows[0]["en_name"].ToString();
            txt_addr.Text = ds2.Tables[0].Rows[0]["en_addr"].ToString();
            txtFZR.Text = ds2.Tables[0].Rows[0]["en_principal"].ToString();
            txt_phone.Text = ds2.Tables[0].Rows[0]["en_phone"].ToString();
            txt_bianhao.Text = ds2.Tables[0].Rows[0]["license_number"].ToString();
            DropDownList5.SelectedValue = ds2.Tables[0].Rows[0]["stars"].ToString();
            txt_Rq.Text = ds2.Tables[0].Rows[0]["archive_date"].ToString();
            txt_beizhu.Text = ds2.Tables[0].Rows[0]["remarks"].ToString();
            // ds3 is the record's own region row, and its column 2 is the parent code; ds4 lists
            // every region under that parent, so DropDownList4 shows the record's region among its
            // siblings.
            DataSet ds3 = sb.getRegionbycode(Convert.ToInt32(ds2.Tables[0].Rows[0]["region_id"]));
            DataSet ds4 = sb.getRegionbytype(Convert.ToInt32(ds3.Tables[0].Rows[0][2]));
            if (ds4.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Visible = true;
                for (int i1 = 0; i1 < ds4.Tables[0].Rows.Count; i1++)
                {
                    ListItem ls = new ListItem();
                    ls.Value = ds4.Tables[0].Rows[i1][0].ToString();
                    ls.Text = ds4.Tables[0].Rows[i1][1].ToString();
                    DropDownList4.Items.Add(ls);
                }
            }


            // Selects the record's own region once its siblings are loaded.
            DropDownList4.SelectedValue = ds3.Tables[0].Rows[0]["data_code"].ToString();
            // Moves up one level: the parent's row is fetched, then all regions sharing the
            // parent's parent are loaded into DropDownList3.
            ds4 = sb.getRegionbycode(Convert.ToInt32(ds3.Tables[0].Rows[0][2]));
            ds4 = sb.getRegionbytype(Convert.ToInt32(ds4.Tables[0].Rows[0][2]));
            if (ds4.Tables[0].Rows.Count > 0)
            {

                DropDownList3.Visible = true;
                for (int i1 = 0; i1 < ds4.Tables[0].Rows.Count; i1++)
                {
                    ListItem ls = new ListItem();
                    ls.Value = ds4.Tables[0].Rows[i1][0].ToString();
                    ls.Text = ds4.Tables[0].Rows[i1][1].ToString();
                    DropDownList3.Items.Add(ls);
                }
            }



            // Selects the parent code in DropDownList3; column 2 of the record's region row holds
            // that code.
            DropDownList3.SelectedValue = ds3.Tables[0].Rows[0][2].ToString();
            // data_type of the first row in ds4 is the next level up, so ds3 now holds the
            // grandparent row used for DropDownList2.
            ds3 = sb.getRegionbycode(Convert.ToInt32(ds4.Tables[0].Rows[0]["data_type"]));
            if (ds3.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = ds3.Tables[0].Rows[0]["data_code"].ToString();
            }
            //绑定镇

            if (ds3.Tables[0].Rows.Count > 0)
            {
                DropDownList2.SelectedValue = ds3.Tables[0].Rows[0]["data_code"].ToString();
                if (ds3.Tables[0].Rows.Count > 0)
                {
                    // Climbs one more level, from the DropDownList2 row's data_type, to preselect
                    // DropDownList6.
                    ds3 = sb.getRegionbycode(Convert.ToInt32(ds3.Tables[0].Rows[0]["data_type"]));
                    if (ds3.Tables[0].Rows.Count > 0)
                    {
                        DropDownList6.SelectedValue = ds3.Tables[0].Rows[0]["data_code"].ToString();
                    }
                }
            }

        }

        /// <summary>
        /// The saved region is the deepest visible list: DropDownList4 if shown, else DropDownList3
        /// if shown, else DropDownList2. Hidden lists can keep stale items, which is why visibility
        /// rather than item count decides.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            int i = 0;
            if (DropDownList4.Visible != false)
            {
                i = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["Number"]), Convert.ToInt32(DropDownList1.SelectedValue),
                    txt_name.Text, Convert.ToInt32(DropDownList4.SelectedValue), txt_addr.Text, txtFZR.Text, txt_phone.Text, txt_bianhao.Text, Convert.ToInt32(DropDownList5.SelectedValue), txt_Rq.Text, txt_beizhu.Text);

            }
            else
            {
                i = sb.updSpeciesBreedinginfo(Convert.ToInt32(Request.QueryString["Number"]), Convert.ToInt32(DropDownList1.SelectedValue),
                    txt_name.Text, Convert.ToInt32(DropDownList3.Visible ? DropDownList3.SelectedValue : DropDownList2.SelectedValue), txt_addr.Text, txtFZR.Text, txt_phone.Text, txt_bianhao.Text, Convert.ToInt32(DropDownList5.SelectedValue), txt_Rq.Text, txt_beizhu.Text);

            }




            // A positive affected-row count shows the success alert, sets window.returnValue to 1
            // for the opener and closes the window; nothing is shown otherwise.
            if (i > 0)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('修改成功！！！');;window.returnValue=1;window.close();</script>");
            }
        }

        /// <summary>
        /// Rebuilds DropDownList3 from the chosen code, then fills DropDownList4 with the children
        /// of DropDownList3's first item, which is selected by default. With no children at a
        /// level, that list and every list below it are cleared and hidden.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {

            int type = Convert.ToInt32(DropDownList2.SelectedItem.Value);
            DataSet ds = sb.getRegionbytype(type);
            DropDownList3.Items.Clear();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList3.Visible = true;
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem ls = new ListItem();
                    ls.Value = ds.Tables[0].Rows[i][0].ToString();
                    ls.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList3.Items.Add(ls);
                }
                DataSet ds2 = sb.getRegionbytype(Convert.ToInt32(DropDownList3.SelectedValue));
                DropDownList4.Items.Clear();
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    DropDownList4.Visible = true;
                    for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                    {
                        ListItem ls = new ListItem();
                        ls.Value = ds2.Tables[0].Rows[i][0].ToString();
                        ls.Text = ds2.Tables[0].Rows[i][1].ToString();
                        DropDownList4.Items.Add(ls);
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
        /// Refills DropDownList4 from the new DropDownList3 choice. On no children it only hides
        /// DropDownList4, leaving the old items, which Button1 then ignores.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList3.SelectedItem.Value);
            DataSet ds = sb.getRegionbytype(type);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList4.Items.Clear();
                DropDownList4.Visible = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem ls = new ListItem();
                    ls.Value = ds.Tables[0].Rows[i][0].ToString();
                    ls.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList4.Items.Add(ls);
                }
            }
            else
            {
                DropDownList4.Visible = false;
            }



        }

        /// <summary>
        /// Picking a new top level refills DropDownList2 and hides DropDownList3 and 4 without
        /// clearing them, so a save right after this uses DropDownList2's value until the user
        /// picks in it.
        /// </summary>
        protected void DropDownList6_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(DropDownList6.SelectedItem.Value);
            DataSet ds = sb.getRegionbytype(type);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DropDownList2.Visible = true;
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
                DropDownList2.Items.Clear();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ListItem ls = new ListItem();
                    ls.Value = ds.Tables[0].Rows[i][0].ToString();
                    ls.Text = ds.Tables[0].Rows[i][1].ToString();
                    DropDownList2.Items.Add(ls);
                }
            }
            else
            {
                DropDownList2.Visible = false;
                DropDownList3.Visible = false;
                DropDownList4.Visible = false;
            }

        }
    }
}

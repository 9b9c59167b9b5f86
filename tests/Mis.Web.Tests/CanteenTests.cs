/*
 * Exercises the canteen list, add, edit, view, delete and export pages for en_type_id 200403, and
 * checks their effect on en_info. Rows runs raw SQL and returns the first table. Id inserts a
 * canteen under a name and reads its en_id back as text by that name, so each name passed to it
 * must be unique. Only the list test logs in first. Added rows stay in the table unless the delete
 * test removes them through the page or a finally block does.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;
using static Mis.Web.Tests.Browser;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class CanteenTests
    {
        /// <summary>
        /// The type query parameter picks which units the shared list page shows.
        /// </summary>
        const string List = "/Admin/Modubles/Demo/shitangcaiwu.aspx?type=200403";

        static DataTable Rows(string sql)
        {
            return SqlServerHelper.Query(sql).Tables[0];
        }

        static string Id(string name)
        {
            // en_type_id 200403 matches the List URL, so the seeded rows appear on that page.
            SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,archive_date,stars) values ('" + name + "',200403,1001010101,'2026-01-05',2)");
            return Rows("select en_id from en_info where en_name='" + name + "'").Rows[0][0].ToString();
        }

        [Fact]
        public void TheListPagesSearchesAndShowsRegions()
        {
            var b = new Browser().LogIn();
            Assert.Contains("Demo/shitangcaiwu.aspx?type=200403", b.Html);
            // This is a relative path, resolved against the page reached after logging in.
            b.Get("../Modubles/Demo/shitangcaiwu.aspx?type=200403");
            // A long region text is cut short and ended with "..".
            Assert.Contains("东城区城关镇李家..", b.Html);
            // The star rating is rendered as a row of star characters.
            Assert.Contains("☆☆☆☆☆", b.Html);
            Assert.DoesNotContain("河西镇卫生院食堂", b.Html);
            b.Click("下一页");
            Assert.Contains("河西镇卫生院食堂", b.Html);
            // Page 9 is past the last page, so the jump brings the range message instead of a
            // page.
            b.Post("lkbgo", V("txtgo", "9"));
            Assert.Contains("不能超出总页面", b.Html);
            // Searching by principal keeps that person's canteen and drops the one seen on page
            // two.
            b.Post("Button1", V("DropDownList1", "en_principal", "txt_Tag", "谢涛"));
            Assert.Contains("临江电厂职工食堂", b.Html);
            Assert.DoesNotContain("河西镇卫生院食堂", b.Html);
        }

        [Fact]
        public void AddSavesTheCanteenInTheChosenRegion()
        {
            var b = new Browser().Get("/Admin/Modubles/Demo/shitangtianjia.aspx");
            // Choosing district 100102 refills the town and village lists. The saved region
            // 1001020101 is the first village under that district's first town.
            b.Post("ddl1", V("ddl1", "100102"));
            b.Post("btnadd", V("txt_Name", "临江一中新食堂", "txt_Address", "河西村1号", "txt_principal", "周宁", "txt_phone", "13922223333",
                "txt_license_number", "ST-T-1", "txtremarks", "新建", "txt_archive_date", "2026-07-01", "ddlstars", "4"));
            Assert.Contains("保存成功", b.Html);
            var r = Rows("select * from en_info where en_name='临江一中新食堂'").Rows[0];
            Assert.Equal("200403 1001020101 河西村1号 周宁 13922223333 ST-T-1 新建 4",
                string.Join(" ", r["en_type_id"], r["region_id"], r["en_addr"], r["en_principal"], r["en_phone"], r["license_number"], r["remarks"], r["stars"]));
            // The date is compared after formatting, so its time part is ignored.
            Assert.Equal("2026-07-01", ((System.DateTime)r["archive_date"]).ToString("yyyy-MM-dd"));
        }

        [Fact]
        public void AddSavesTheTownWhenTheFirstTownHasNoVillages()
        {
            // Adds town 10010100 under district 100101 with no villages beneath it. The test
            // relies on it being the first town offered, so the page must save the town code
            // itself as region_id.
            SqlServerHelper.ExecuteSql("insert into data_map values (10010100,'新镇',100101)");
            try
            {
                var b = new Browser().Get("/Admin/Modubles/Demo/shitangtianjia.aspx");
                // No region is posted, so the page's default selection decides region_id.
                b.Post("btnadd", V("txt_Name", "新镇食堂", "txt_archive_date", "2026-07-01", "ddlstars", "3"));
                Assert.Contains("保存成功", b.Html);
                Assert.Equal(10010100, Rows("select region_id from en_info where en_name='新镇食堂'").Rows[0][0]);
            }
            finally
            {
                // Both rows are removed so that later tests see the original region tree.
                SqlServerHelper.ExecuteSql("delete from en_info where en_name='新镇食堂'; delete from data_map where data_code=10010100");
            }
        }

        [Fact]
        public void EditSavesWhatWasTypedAndTheChosenRegion()
        {
            string id = Id("待修改食堂");
            var b = new Browser().Get("/Admin/Modubles/Demo/shitangxiugai.aspx?en_id=" + id);
            Assert.Equal("待修改食堂", b.Fields["txt_Name"]);
            // District 100103 leads to region 1001030101, the first village under its first town.
            b.Post("DropDownList2", V("DropDownList2", "100103"));
            b.Post("btnEdit", V("txt_Name", "已修改食堂", "txt_phone", "13700000000", "ddlstars", "5"));
            Assert.Contains("修改成功", b.Html);
            var r = Rows("select * from en_info where en_id=" + id).Rows[0];
            Assert.Equal("已修改食堂 1001030101 13700000000 5", string.Join(" ", r["en_name"], r["region_id"], r["en_phone"], r["stars"]));
        }

        [Fact]
        public void TheViewShowsTheRecord()
        {
            var b = new Browser().Get("/Admin/Modubles/Ledgermanagement/shitanfcaiwuEideit1.aspx?en_id="
                + Rows("select en_id from en_info where en_name='临江市第一中学食堂'").Rows[0][0]);
            Assert.Equal("城关镇学府路8号 陈建国 ST-2025-001 5", string.Join(" ", b.Fields["txt_Address"], b.Fields["txt_principal"], b.Fields["txt_license_number"], b.Fields["ddlstars"]));
            Assert.Contains("2025", b.Fields["txt_archive_date"]);
        }

        [Fact]
        public void DeleteRemovesARowOrTheCheckedRows()
        {
            string one = Id("待删食堂甲"), two = Id("待删食堂乙");
            var b = new Browser().Get(List);
            b.Post("btn_Delect");
            Assert.Contains("请选择要删除的行", b.Html);
            b.Post("Button1", V("DropDownList1", "en_name", "txt_Tag", "待删食堂甲"));
            // ctl02 is the prefix ASP.NET gives the first data row of a GridView, and the search
            // above leaves only the target row there.
            b.Post("GridView_Nongzi$ctl02$lkbdele");
            Assert.Equal(0, Rows("select * from en_info where en_id=" + one).Rows.Count);
            Assert.DoesNotContain(">待删食堂甲<", b.Html);
            b.Post("Button1", V("DropDownList1", "en_name", "txt_Tag", "待删食堂乙"));
            // After the search lists only the second canteen, checking CheckBox1 deletes just that
            // row.
            b.Post("btn_Delect", V("CheckBox1", "on"));
            Assert.Contains("删除成功", b.Html);
            Assert.Equal(0, Rows("select * from en_info where en_id=" + two).Rows.Count);
        }

        [Fact]
        public void ExportSendsEveryCanteen()
        {
            var b = new Browser().Get(List);
            b.Post("btn_daochu");
            Assert.StartsWith("<style>", b.Html);
            // Each exported canteen is one <tr>, plus one header row, so the count must cover
            // every canteen in the table and not one page.
            Assert.Equal(Rows("select * from en_info where en_type_id=200403").Rows.Count, Regex.Matches(b.Html, "<tr").Count - 1);
        }
    }
}

/*
 * Covers the catering ledger: list paging and search, refusals on empty input, export, delete,
 * add, edit and view, and the add page's client-side validation. Unit inserts a unit at region
 * 1001010201 and returns its en_id through Row. Row matches names by prefix and yields null unless
 * exactly one row matches, and Drop deletes by the same prefix, so each test uses a name prefix
 * that no other row shares. GridRow reads a named row's grid control prefix from the HTML, so
 * tests can post that row's delete link or check box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;
using static Mis.Web.Tests.Browser;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class CateringTests
    {
        const string Pages = "/Admin/Modubles/Ledgermanagement/", List = Pages + "canyinye1.aspx";

        static int Unit(string name, int type = 20040101)
        {
            SqlServerHelper.ExecuteSql("insert into en_info (en_name, en_type_id, region_id, en_addr, archive_date, stars) values (@n, @t, 1001010201, N'测试路1号', '2025-06-01', 2)",
                new SqlParameter("@n", name), new SqlParameter("@t", type));
            return (int)Row(name)["en_id"];
        }

        static DataRow Row(string name)
        {
            var rows = SqlServerHelper.Query("select * from en_info where en_name like @n+'%'", new SqlParameter("@n", name)).Tables[0].Rows;
            return rows.Count == 1 ? rows[0] : null;
        }

        static void Drop(string name) => SqlServerHelper.ExecuteSql("delete from en_info where en_name like @n+'%'", new SqlParameter("@n", name));

        /// <summary>
        /// Cuts the HTML at the first occurrence of the name and takes the last CheckBox2 field
        /// before it (for example GridView1$ctl05), so the row's check box must come before its
        /// name. A name missing from the page gives Substring a negative length, and it throws.
        /// </summary>
        static string GridRow(Browser b, string name) =>
            Regex.Matches(b.Html.Substring(0, b.Html.IndexOf(name)), "name=\"(GridView1\\$ctl\\d+)\\$CheckBox2\"").Cast<Match>().Last().Groups[1].Value;

        [Fact]
        public void ListShowsSearchesAndPagesTheUnits()
        {
            // Ten rows give two pages (lbcount 2), with 翻页餐馆9 landing on the second.
            for (int i = 0; i < 10; i++) Unit("翻页餐馆" + i);
            try
            {
                var b = new Browser().LogIn();
                // Follows the menu link whose text is 餐饮台账, so the test fails if the menu stops
                // offering it.
                b.Get(Regex.Match(b.Html, "href=\"([^\"]*canyinye1.aspx)\"[^>]*>餐饮台账<").Groups[1].Value);
                Assert.Contains("金港大酒店", b.Html);
                Assert.Contains("☆☆☆☆☆", b.Html);
                Assert.Contains("id=\"lbcount\">2<", b.Html);
                Assert.DoesNotContain("翻页餐馆9", b.Html);
                b.Click("下一页");
                Assert.Contains("翻页餐馆9", b.Html);
                Assert.Contains("id=\"lbnow\">2<", b.Html);

                // A search on archive_date with 2025-09 keeps a seeded unit archived that month
                // and drops another.
                b.Post("Button1", V("ddlchaxuntiaojian", "archive_date", "txt_Tag", "2025-09"));
                Assert.Contains("味香园饭店", b.Html);
                Assert.DoesNotContain("金港大酒店", b.Html);
                b.Click("首页"); // paging stays within the search result
                Assert.Contains("味香园饭店", b.Html);
                Assert.DoesNotContain("金港大酒店", b.Html);
            }
            finally { Drop("翻页餐馆"); }
        }

        [Fact]
        public void ListRefusesAnEmptySearchAnEmptyDeleteAndAnEmptyExport()
        {
            var b = new Browser().Get(List);
            // An empty search is refused with an alert.
            b.Post("Button1", V("ddlchaxuntiaojian", "en_name", "txt_Tag", ""));
            Assert.Contains("alert('请输入搜索内容！')", b.Html);
            // Posted with no row checked, btn_add answers with the delete prompt, so it is the
            // delete-checked button.
            b.Post("btn_add");
            Assert.Contains("请选择要删除的行", b.Html);
            // A search with no match leaves nothing to export, which the export button must
            // report.
            b.Post("Button1", V("ddlchaxuntiaojian", "en_name", "txt_Tag", "没有这家"));
            b.Post("Button4");
            Assert.Contains("没有查找到数据,无法导出", b.Html);
        }

        [Fact]
        public void ExportSendsASheetWithTheUnits()
        {
            var b = new Browser().Get(List).Post("Button4");
            Assert.Contains("CY-905", b.Html);
            Assert.DoesNotContain("__doPostBack", b.Html);
            // The number of <tr> tags is the count of units of all five catering types plus one
            // header row.
            Assert.Equal(SqlServerHelper.Query("select * from en_info where en_type_id in (200402,20040101,20040102,20040103,20040104)").Tables[0].Rows.Count + 1,
                Regex.Matches(b.Html, "<tr").Count);
        }

        [Fact]
        public void DeleteRemovesOneUnitOrTheCheckedOnes()
        {
            Unit("删除甲"); Unit("删除乙");
            var b = new Browser().Get(List);
            // Posts the row's own lnkdel link, found through the prefix of its check box.
            b.Post(GridRow(b, "删除甲") + "$lnkdel");
            Assert.Contains("删除成功", b.Html);
            Assert.DoesNotContain("删除甲", b.Html);
            Assert.Null(Row("删除甲"));
            // After the delete, the row count label must equal the database count of catering
            // units.
            Assert.Contains("<span id=\"lbrowcount\">" + SqlServerHelper.Query("select * from en_info where en_type_id in (200402,20040101,20040102,20040103,20040104)").Tables[0].Rows.Count + "</span>", b.Html);
            // The prefix is read again from the new page, because the rows' prefixes can change
            // after a delete.
            b.Post("btn_add", V(GridRow(b, "删除乙") + "$CheckBox2", "on"));
            Assert.Null(Row("删除乙"));
        }

        [Fact]
        public void AddSavesTheTypedUnitAtTheChosenTown()
        {
            var b = new Browser().Get("/Admin/Modubles/Demo/canyinTJ.aspx");
            b.Post("DropDownList2", V("DropDownList2", "100102"));
            // Town 10010209 yields region 1001020901, the first village under it.
            b.Post("DropDownList3", V("DropDownList3", "10010209"));
            b.Post("Button1", V("DropDownList1", "20040102", "DropDownList5", "4", "txt_name", "新开酒楼", "txt_addr", "江南镇1号", "txtFZR", "钱进",
                "txt_phone", "13900000001", "txt_bianhao", "CY-999", "txt_Rq", "2026-11-05", "txt_beizhu", "新开"));
            try
            {
                Assert.Contains("添加成功", b.Html);
                var r = Row("新开酒楼");
                Assert.Equal(new object[] { 20040102, 1001020901, "钱进", "CY-999", 4, new DateTime(2026, 11, 5) },
                    new[] { r["en_type_id"], r["region_id"], r["en_principal"], r["license_number"], r["stars"], r["archive_date"] });
            }
            finally { Drop("新开酒楼"); }
        }

        [Fact]
        public void DialogsSaveADistrictThatHasNoTowns()
        {
            // District 100109 under 1001 has no towns, so each dialog must store the district code
            // itself.
            SqlServerHelper.ExecuteSql("insert into data_map values (100109, N'新区', 1001)");
            int id = Unit("新区餐馆");
            try
            {
                // The same steps run on the add page, the Number= edit page and the Number= view
                // page.
                foreach (var page in new[] { "/Admin/Modubles/Demo/canyinTJ.aspx", Pages + "canyinTJ1.aspx?Number=" + id, Pages + "CYxinxi.aspx?Number=" + id })
                {
                    // The region is reset before each page, so only a save through that page can
                    // set 100109.
                    SqlServerHelper.ExecuteSql("update en_info set region_id=1001010201 where en_id=@id", new SqlParameter("@id", id));
                    // The add page creates a new row and needs a name of its own so that Row finds
                    // exactly one match. The edit and view pages update 新区餐馆 in place.
                    string name = page.EndsWith("canyinTJ.aspx") ? "新区新店" : "新区餐馆";
                    var b = new Browser().Get(page);
                    b.Post("DropDownList2", V("DropDownList2", "100109"));
                    b.Post("Button1", V("txt_name", name, "txt_addr", "新区1号", "txtFZR", "孙立", "txt_phone", "13900000002", "txt_bianhao", "CY-998", "txt_Rq", "2026-02-03", "txt_beizhu", "无"));
                    Assert.Contains("成功", b.Html);
                    Assert.Equal(100109, Row(name)["region_id"]);
                }
            }
            finally { Drop("新区"); SqlServerHelper.ExecuteSql("delete from data_map where data_code=100109"); }
        }

        [Fact]
        public void AddPageRequiresItsFieldsInTheBrowser()
        {
            var client = new HttpClient();
            // A desktop browser User-Agent makes ASP.NET render the page with its client-side
            // validation script.
            client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 Chrome/120.0");
            string html = client.GetStringAsync(SiteFixture.Root + "/Admin/Modubles/Demo/canyinTJ.aspx").Result;
            Assert.Contains("RequiredFieldValidator1.controltovalidate = \"txt_name\"", html);
            Assert.Contains("ValidatorOnSubmit()) return false", html);
        }

        [Fact]
        public void EditSavesTheChangesToTheUnit()
        {
            int id = Unit("修改前餐馆");
            try
            {
                var b = new Browser().Get(Pages + "canyinTJ1.aspx?Number=" + id);
                // The stored region 1001010201 fills DropDownList4, and its first eight digits,
                // 10010102, select the town.
                Assert.Equal(new[] { "修改前餐馆", "10010102", "1001010201", "2" }, new[] { "txt_name", "DropDownList3", "DropDownList4", "DropDownList5" }.Select(f => b.Fields[f]));
                b.Post("DropDownList2", V("DropDownList2", "100102"));
                b.Post("DropDownList3", V("DropDownList3", "10010209"));
                b.Post("Button1", V("txt_name", "修改后餐馆", "DropDownList1", "20040103", "DropDownList5", "5", "txt_Rq", "2026-01-02"));
                Assert.Contains("修改成功", b.Html);
                var r = Row("修改后餐馆");
                // The en_id is unchanged, so the edit updated the row rather than inserting a new
                // one.
                Assert.Equal(new object[] { id, 20040103, 1001020901, 5, new DateTime(2026, 1, 2) },
                    new[] { r["en_id"], r["en_type_id"], r["region_id"], r["stars"], r["archive_date"] });
            }
            finally { Drop("修改"); }
        }

        [Fact]
        public void ViewShowsTheUnitAndSavesItInPlace()
        {
            int id = Unit("查看餐馆", 20040102);
            try
            {
                var b = new Browser().Get(Pages + "CYxinxi.aspx?Number=" + id);
                // The view page fills the type and village lists from the stored row as well as
                // the text boxes.
                Assert.Equal(new[] { "查看餐馆", "测试路1号", "20040102", "1001010201" }, new[] { "txt_name", "txt_addr", "DropDownList1", "DropDownList4" }.Select(f => b.Fields[f]));
                b.Post("Button1", V("txt_name", "查看餐馆改", "DropDownList1", "20040104", "DropDownList5", "3"));
                Assert.Contains("修改成功", b.Html);
                var r = Row("查看餐馆"); // one row: saved in place
                Assert.Equal(new object[] { id, "查看餐馆改", 20040104, 3 }, new[] { r["en_id"], r["en_name"], r["en_type_id"], r["stars"] });
            }
            finally { Drop("查看餐馆"); }
        }
    }
}

/*
 * Tests the list, add, edit, view, delete and export pages of one en_info category, type 200301,
 * through Browser sessions and checks each action against en_info. Row looks up a record by
 * en_name, or returns null. Make inserts a record through the BLL and returns its en_id. Selected
 * reads which option a rendered select marks as selected. Find searches the list by name so the
 * record lands on the first page, then recovers its grid row prefix. Some tests use seeded rows,
 * and one inserts its own region codes and removes them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class ShiPinJingYingTests
    {
        const string List = "/Admin/Modubles/Demo/ShiPinJingYing.aspx?type=200301";

        static DataRow Row(string name)
        {
            // The name is passed as a parameter rather than spliced into the SQL text.
            var t = SqlServerHelper.Query("select * from en_info where en_name=@n", new SqlParameter("@n", name)).Tables[0];
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        static int Make(string name)
        {
            new Mis.BLL.ShiPinJingYing().addSpeciesBreedinginfo(name, 20030103, 1001010101, "", "", "", "", "", 3, new DateTime(2026, 1, 1));
            // If the insert did not produce the row, Row returns null and indexing it throws,
            // which fails the calling test at once.
            return (int)Row(name)["en_id"];
        }

        static string Selected(Browser b, string list)
        {
            // Starting at the select's name, the lazy Singleline match runs to the first option
            // whose selected attribute comes before its value. It returns the digits of that
            // value, or an empty string when nothing matches.
            return Regex.Match(b.Html, "name=\"" + list + "\".*?selected=\"selected\" value=\"(\\d+)\"", RegexOptions.Singleline).Groups[1].Value;
        }

        /// <summary>Searches by name so the row is on the first page, then gives its row prefix (GridView1$ctlNN).</summary>
        static string Find(Browser b, string name, int id)
        {
            b.Post("Button1", new Dictionary<string, string> { { "ddlchaxuntiaojian", "en_name" }, { "txt_Tag", name } });
            // The row is identified by its CheckBox2 input followed by a cell whose span starts
            // with the id; the captured group is the name up to $ctlNN, or empty when the id is
            // not shown.
            return Regex.Match(b.Html, "name=\"(GridView1\\$ctl\\d+)\\$CheckBox2\" /></td><td><span[^>]*>" + id + "<").Groups[1].Value;
        }

        [Fact]
        public void TheMenuListShowsTheSubtypesSearchesAndPages()
        {
            var b = new Browser().LogIn();
            // Follows the link the menu renders after login instead of the List constant, so the
            // menu entry itself is exercised.
            b.Get(Regex.Match(b.Html, "href=\"([^\"]*ShiPinJingYing.aspx\\?type=200301)\"").Groups[1].Value);
            Assert.Contains("城关购物中心", b.Html);
            Assert.Contains("临江市东城区城关镇李家村", b.Html);
            Assert.Contains("edit('", b.Html);
            b.Click("下一页");
            Assert.Matches("id=\"lbnow\"[^>]*>2<", b.Html);
            // The expected result is longer than the search text, so this checks that the search
            // matches on part of the principal's name.
            b.Post("Button1", new Dictionary<string, string> { { "ddlchaxuntiaojian", "en_principal" }, { "txt_Tag", "刘海" } });
            Assert.Contains("刘海燕", b.Html);
            Assert.DoesNotContain("城关购物中心", b.Html);
        }

        [Fact]
        public void PagingKeepsEachUsersOwnSearch()
        {
            var a = new Browser().Get(List);
            a.Post("Button1", new Dictionary<string, string> { { "ddlchaxuntiaojian", "en_principal" }, { "txt_Tag", "刘海" } });
            // Another session opens the list between a's search and a's paging. If the search were
            // shared rather than kept per session, a's first page would lose its filter.
            new Browser().Get(List);
            Assert.DoesNotContain("城关购物中心", a.Click("首页").Html);
        }

        [Fact]
        public void EditAndViewShowTheDistrictOfASecondCity()
        {
            // Adds a four-level chain under a second city. Each code extends its parent's by two
            // digits: 1002, 100201, 10020101, 1002010101.
            SqlServerHelper.ExecuteSql("insert into data_map values (1002,'江北市',1); insert into data_map values (100201,'北区',1002); insert into data_map values (10020101,'北镇',100201); insert into data_map values (1002010101,'北村',10020101)");
            try
            {
                new Mis.BLL.ShiPinJingYing().addSpeciesBreedinginfo("江北超市", 20030101, 1002010101, "", "", "", "", "", 3, new DateTime(2026, 1, 1));
                string q = "?en_id=" + Row("江北超市")["en_id"] + "&type=200301";
                // The district list must select 100201, the first six digits of the record's
                // region 1002010101.
                Assert.Equal("100201", Selected(new Browser().Get("/Admin/Modubles/Demo/alteShiPinJingYing.aspx" + q), "DropDownList2"));
                Assert.Equal("100201", Selected(new Browser().Get("/Admin/Modubles/Ledgermanagement/SelectShiPinJingYing.aspx" + q), "DropDownList2"));
            }
            finally
            {
                SqlServerHelper.ExecuteSql("delete from en_info where en_name='江北超市'; delete from data_map where data_code in (1002,100201,10020101,1002010101)");
            }
        }

        [Fact]
        public void AddSavesTheChosenSubtypeAndRegion()
        {
            var b = new Browser().Get("/Admin/Modubles/Ledgermanagement/AddShiPinJingYing.aspx");
            // Choosing district 100103 posts back and refills the lower lists. The test picks no
            // town or village, so Read keeps each list's first option, and the saved region
            // becomes 1001030101.
            b.Post("DropDownList2", new Dictionary<string, string> { { "DropDownList2", "100103" } });
            b.Post("Button1", new Dictionary<string, string> { { "TextBox2", "南湖副食店" }, { "DropDownList5", "20030102" },
                { "TextBox5", "13600000001" }, { "DropDownList1", "5" }, { "TextBox1", "2026-07-01" } });
            Assert.Contains("添加成功", b.Html);
            DataRow r = Row("南湖副食店");
            Assert.Equal(20030102, r["en_type_id"]);
            Assert.Equal(1001030101, r["region_id"]);
            Assert.Equal(5, r["stars"]);
            // The new record shows on the last page, the place the test expects new rows to
            // appear.
            Assert.Contains("南湖副食店", new Browser().Get(List).Click("尾页").Html);
        }

        [Fact]
        public void EditShowsTheRecordAndSavesTheChanges()
        {
            int id = (int)Row("张庄快捷便利")["en_id"];
            var b = new Browser().Get("/Admin/Modubles/Demo/alteShiPinJingYing.aspx?en_id=" + id + "&type=200301");
            Assert.Equal("10010102", Selected(b, "DropDownList3"));
            // Changing the district to 100102 refills the town and village lists from their first
            // options, so the saved region becomes 1001020101.
            b.Post("DropDownList2", new Dictionary<string, string> { { "DropDownList2", "100102" } });
            b.Post("Button1", new Dictionary<string, string> { { "TextBox4", "张卫" }, { "DropDownList6", "2" }, { "TextBox1", "2025-12-01" } });
            Assert.Contains("修改成功", b.Html);
            DataRow r = Row("张庄快捷便利");
            Assert.Equal("张卫", r["en_principal"]);
            Assert.Equal(1001020101, r["region_id"]);
            Assert.Equal(new DateTime(2025, 12, 1), r["archive_date"]);
        }

        [Fact]
        public void ViewShowsTheRecordAndItsRegion()
        {
            int id = (int)Row("新华农贸市场")["en_id"];
            var b = new Browser().Get("/Admin/Modubles/Ledgermanagement/SelectShiPinJingYing.aspx?en_id=" + id + "&type=200301");
            Assert.Equal("周红", b.Fields["TextBox4"]);
            Assert.Equal("10010102", Selected(b, "DropDownList3"));
            Assert.Equal("1001010201", Selected(b, "DropDownList4"));
            b.Post("DropDownList2", new Dictionary<string, string> { { "DropDownList2", "100102" } });
            Assert.Equal("10010201", Selected(b, "DropDownList3"));
            // After the district postback, the value 100102 must appear exactly once, so the
            // district list is not filled twice.
            Assert.Single(Regex.Matches(b.Html, "value=\"100102\""));
        }

        [Fact]
        public void DeleteRemovesCheckedRowsAndSingleRows()
        {
            int checkedId = Make("待删超市甲"), rowId = Make("待删超市乙");
            var b = new Browser().Get(List);
            // The checkbox field name is built from Find's row prefix; posting it as "on" marks
            // only that row before btn_del.
            b.Post("btn_del", new Dictionary<string, string> { { Find(b, "待删超市甲", checkedId) + "$CheckBox2", "on" } });
            Assert.Contains("删除成功", b.Html);
            Assert.Null(Row("待删超市甲"));
            // The row's lbdele link is posted as an event target; Find runs a fresh search because
            // the page has changed since the first delete.
            b.Post(Find(b, "待删超市乙", rowId) + "$lbdele");
            Assert.Null(Row("待删超市乙"));
        }

        [Fact]
        public void DeleteWithNothingCheckedAndAWrongPageNumberAreRefused()
        {
            var b = new Browser().Get(List).Post("btn_del");
            Assert.Contains("请选择要删除的行", b.Html);
            // 99 is beyond the page count and 0 is not a valid page, and the page rejects each
            // with its own message.
            Assert.Contains("不能超出总页面", b.Post("lkbgo", new Dictionary<string, string> { { "txtgo", "99" } }).Html);
            Assert.Contains("请正确输入", b.Post("lkbgo", new Dictionary<string, string> { { "txtgo", "0" } }).Html);
        }

        [Fact]
        public void ExportSendsASheetWithAllRows()
        {
            var b = new Browser().Get(List).Post("btndaochu");
            // The export reply starts with a style block that formats cells as text instead of a
            // page, and it holds codes from the first and last seeded records, so every row is
            // exported.
            Assert.StartsWith("<style> .text { mso-number-format:/@; } </style>", b.Html);
            Assert.Contains("JY14201010001", b.Html);
            Assert.Contains("JY14201020010", b.Html);
            Assert.DoesNotContain("lbdele", b.Html);
        }
    }
}

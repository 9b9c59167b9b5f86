/*
 * Drives the liquor-sales ledger pages through Browser and checks the results in two places: the
 * returned HTML and the en_info table, read through SqlServerHelper. List reaches the ledger by
 * following the frame page's menu link rather than a fixed URL. Add seeds rows straight into the
 * database, and Count reads back how many rows share a name prefix. The tests expect rows already
 * present in the database alongside the ones they add, and some delete their seeded rows at the
 * end.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    /// <summary>
    /// Sharing the "site" collection keeps xUnit from running these tests in parallel with the
    /// other classes in it, which matters because all of them read and change the same database.
    /// </summary>
    [Collection("site")]
    public class LiquorSalesTests
    {
        static Browser List()
        {
            var b = new Browser().LogIn();
            // The pattern takes the href whose link text is the ledger title and whose query
            // carries type=200302, the same en_type_id that Add writes; if the menu lacks that
            // link, the empty Groups[1].Value is what Get receives.
            return b.Get(Regex.Match(b.Html, "href=\"([^\"]*WebForm1.aspx\\?type=200302)\"[^>]*>酒类销售台账<").Groups[1].Value);
        }

        static int Add(string name)
        {
            SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,archive_date,stars) values (@n,200302,1001010101,'2026-02-02',2)", new System.Data.SqlClient.SqlParameter("@n", name));
            // The id is read back by name, so the name is expected to be unique; with duplicates
            // this returns the first row of the result.
            return (int)SqlServerHelper.Query("select en_id from en_info where en_name=@n", new System.Data.SqlClient.SqlParameter("@n", name)).Tables[0].Rows[0][0];
        }

        static int Count(string name)
        {
            // Matches by prefix, so Count("删酒甲") also counts any row whose name merely starts with
            // that text.
            return SqlServerHelper.Query("select * from en_info where en_name like '" + name + "%'").Tables[0].Rows.Count;
        }

        [Fact]
        public void TheListPagesAndSearches()
        {
            // Eight extra rows push the list past one page, which the page label check below
            // expects to read as page 1 of 2.
            for (int i = 0; i < 8; i++) Add("翻页酒行" + i);
            var b = List();
            Assert.Contains("醉仙酒行", b.Html);
            Assert.Contains("☆☆☆☆<", b.Html);
            Assert.Contains("2025-02-18", b.Html);
            Assert.Matches("第 <span id=\"lbnow\">1</span> / <span id=\"lbcount\">2</span>", b.Html);
            Assert.Contains("翻页酒行7", b.Click("下一页").Html);
            // A fresh List gives an unfiltered page, and the export must contain the row that the
            // previous check found only after moving to the next page, so the export is not
            // limited to the page shown.
            Assert.Contains("翻页酒行7", List().Post("btnExport").Html);
            // The search posts the chosen column and the text; the result must keep a matching row
            // and drop one that does not match.
            b.Post("btn_Select", new Dictionary<string, string> { { "ddl_choice", "en_addr" }, { "txt_Tag", "河西" } });
            Assert.Contains("河西葡萄酒专卖", b.Html);
            Assert.DoesNotContain("醉仙酒行", b.Html);
            SqlServerHelper.ExecuteSql("delete from en_info where en_name like '翻页酒行%'");
        }

        [Fact]
        public void DeleteRemovesARowAndTheCheckedRows()
        {
            int one = Add("删酒甲"), two = Add("删酒乙");
            var b = List();
            // Finds the table row holding the new id in a span: the tempered group stops the match
            // from starting in an earlier row, and Singleline lets .*? cross line breaks up to
            // that row's closing tag.
            string row = Regex.Match(b.Html, "<tr((?!</tr>).)*>" + one + "</span>.*?</tr>", RegexOptions.Singleline).Value;
            // The row's delete link carries its control name inside an HTML-encoded __doPostBack
            // call; the captured name ending in lkbdele is what Post submits.
            b.Post(Regex.Match(row, "__doPostBack\\(&#39;([^&]*lkbdele)").Groups[1].Value);
            Assert.Contains("删除成功", b.Html);
            Assert.Equal(0, Count("删酒甲"));
            row = Regex.Match(b.Html, "<tr((?!</tr>).)*>" + two + "</span>.*?</tr>", RegexOptions.Singleline).Value;
            // The batch delete sends the row's checkbox under its rendered name with the value on,
            // which is what a browser sends for a checked box.
            b.Post("btn_Delete", new Dictionary<string, string> { { Regex.Match(row, "name=\"([^\"]*CheckBox2)\"").Groups[1].Value, "on" } });
            Assert.Equal(0, Count("删酒乙"));
            Assert.DoesNotContain("删酒乙", b.Html);
        }

        [Fact]
        public void TheExportSendsTheRows()
        {
            var b = List().Post("btnExport");
            Assert.Contains("<table", b.Html);
            Assert.Contains("醉仙酒行", b.Html);
            Assert.Contains("东城区城关镇李家村商业街12号", b.Html);
        }

        [Fact]
        public void AddSavesTheSellerInTheChosenVillage()
        {
            var b = new Browser().LogIn().Get("/Admin/Modubles/Ledgermanagement/ModitiesyAdd.aspx");
            Assert.Single(Regex.Matches(b.Html, ">城关镇<"));
            b.Post("DropDownList1", new Dictionary<string, string> { { "DropDownList1", "100102" } });
            Assert.Contains(">河西村<", b.Html);
            b.Post("btn_OK", new Dictionary<string, string> { { "txt_en_name", "新开酒坊" }, { "txt_en_addr", "滨江路9号" }, { "txt_en_principal", "钱七" },
                { "txt_phone", "13900009999" }, { "txt_business_scope", "黄酒" }, { "txt_remarks", "新开" }, { "DropDownList4", "3" }, { "txt_archive_date", "2026-05-06" } });
            Assert.Contains("添加成功", b.Html);
            var row = SqlServerHelper.Query("select * from en_info where en_name='新开酒坊'").Tables[0].Rows[0];
            Assert.Equal(new object[] { 200302, 1001020101, "西城区河西镇河西村滨江路9号", 3, "钱七", "黄酒" },
                new[] { row["en_type_id"], row["region_id"], row["en_addr"], row["stars"], row["en_principal"], row["business_scope"] });
        }

        [Fact]
        public void TheDetailsShowTheSeller()
        {
            var list = List();
            string id = Regex.Match(list.Html, "showDetail\\(&#39;(\\d+)&#39;\\)\"[^>]*>福源烟酒商行<").Groups[1].Value;
            var b = list.Get("../../Ledgermanagement/ModitesDetails.aspx?en_id=" + id);
            Assert.Equal("福源烟酒商行", b.Fields["txt_en_name"]);
            Assert.Equal("持酒类流通备案登记", b.Fields["txt_remarks"]);
            Assert.Equal("2025-09-03", b.Fields["txt_archive_date"]);
            Assert.Equal("3", b.Fields["DropDownList4"]);
            Assert.Equal(new[] { "100101", "10010102", "1001010201" }, new[] { b.Fields["DropDownList1"], b.Fields["DropDownList2"], b.Fields["DropDownList3"] });
        }
    }
}

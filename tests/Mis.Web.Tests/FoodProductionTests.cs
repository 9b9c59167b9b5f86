/*
 * Checks the food-production ledger pages, with the list reached by logging in and following its
 * menu link. Add seeds a unit of type 200202 with business_scope 食品生产. Row returns the first row
 * with exactly that name, or null. Target finds a control name inside the grid row showing a given
 * name, whether it appears as a form field or inside a __doPostBack call. Tests post those names
 * to delete rows, then check that paging, search and per-session state still hold.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class FoodProductionTests
    {
        const string Page = "/Admin/Modubles/Ledgermanagement/";

        static Browser List()
        {
            var b = new Browser().LogIn();
            return b.Get(Regex.Match(b.Html, "href=\"([^\"]*PackingHouse.aspx)\"[^>]*>食品生产台账<").Groups[1].Value);
        }

        static void Add(string name)
        {
            SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,business_scope,archive_date,stars) values (@n,200202,1001010101,N'食品生产','2026-02-02',2)", new System.Data.SqlClient.SqlParameter("@n", name));
        }

        static DataRow Row(string name)
        {
            var rows = SqlServerHelper.Query("select * from en_info where en_name='" + name + "'").Tables[0].Rows;
            return rows.Count > 0 ? rows[0] : null;
        }

        static string Target(Browser b, string name, string control)
        {
            // Matches from a <tr> to the row's closing </tr> around a cell whose text is exactly
            // the name. The (?!</tr>) part stops the match from starting in an earlier row.
            string row = Regex.Match(b.Html, "<tr((?!</tr>).)*>" + name + "<.*?</tr>", RegexOptions.Singleline).Value;
            // Arguments to __doPostBack are HTML-encoded, so the quote shows as &#39;. The capture
            // stops at a quote or & and must end with the control id, as in a name ending
            // $LnkBdel.
            return Regex.Match(row, "(?:name=\"|__doPostBack\\(&#39;)([^\"&]*" + control + ")").Groups[1].Value;
        }

        [Fact]
        public void TheListPagesAndSearches()
        {
            // Eight extra rows push 翻页食品厂7 onto page two.
            for (int i = 0; i < 8; i++) Add("翻页食品厂" + i);
            var b = List();
            Assert.Contains("金穗面粉厂", b.Html);
            Assert.Contains("东城区城关镇李家村<", b.Html);
            Assert.Contains("☆☆☆☆☆<", b.Html);
            Assert.Contains("翻页食品厂7", b.Click("下一页").Html);
            // This second session is opened before the search, so its first page must stay
            // unfiltered.
            var other = List();
            b.Post("BtnSelect", new Dictionary<string, string> { { "ddl_choice", "archive_date" }, { "txt_Tag", "2026-06" } });
            Assert.Contains("河西肉联厂", b.Html);
            Assert.DoesNotContain("金穗面粉厂", b.Html);
            // Paging in the searching session keeps the filter, while the other session's first
            // page does not.
            Assert.DoesNotContain("金穗面粉厂", b.Click("首页").Html);
            Assert.Contains("金穗面粉厂", other.Click("首页").Html);
            // An empty search type is refused with a prompt.
            Assert.Contains("请选择你要查询的类型", b.Post("BtnSelect", new Dictionary<string, string> { { "ddl_choice", "" } }).Html);
            SqlServerHelper.ExecuteSql("delete from en_info where en_name like '翻页食品厂%'");
            // A session that never logged in is sent to the login page, so the final Url ends
            // there.
            Assert.EndsWith("/Admin/Login.aspx", new Browser().Get(Page + "PackingHouse.aspx").Url);
        }

        [Fact]
        public void DeleteRemovesRowsAndThePagerStillWorks()
        {
            Add("删厂甲");
            Add("删厂乙");
            var b = List();
            b.Post(Target(b, "删厂甲", "LnkBdel"));
            Assert.Contains("删除成功", b.Html);
            // The second row is found again in the page returned after the first delete.
            b.Post("BtnDel", new Dictionary<string, string> { { Target(b, "删厂乙", "chkRow"), "on" } });
            Assert.Null(Row("删厂甲"));
            Assert.Null(Row("删厂乙"));
            // The pager must still work after rows have been deleted, and it must not bring back
            // the deleted unit.
            Assert.DoesNotContain("删厂乙", b.Click("首页").Html);
        }

        [Fact]
        public void TheExportSendsTheRows()
        {
            var b = List().Post("BtnExcel");
            Assert.Contains("许可证号", b.Html);
            Assert.Contains("SC10433010200048", b.Html);
            Assert.Contains("西城区河西镇河西村屠宰场路1号", b.Html);
        }

        [Fact]
        public void AddSavesAUnitAndRefusesAnExistingName()
        {
            var b = new Browser().LogIn().Get(Page + "PackingHouseAdd.aspx");
            // Choosing district 100102 leads to region 1001020101 for the saved unit.
            b.Post("ddl_addr1", new Dictionary<string, string> { { "ddl_addr1", "100102" } });
            var form = new Dictionary<string, string> { { "txt_name", "江北罐头厂" }, { "txt_addr3", "码头路7号" }, { "txt_principal", "沈六" }, { "txt_phone", "13700009999" },
                { "ddl_typeid", "20020101" }, { "txt_license", "SC777" }, { "ddl_stars", "4" }, { "txt_archive", "2026-04-05" } };
            Assert.Contains("添加成功", b.Post("BtnSave", form).Html);
            var row = Row("江北罐头厂");
            // en_addr is saved as the region names followed by the typed address, and
            // business_scope is filled even though it was not posted.
            Assert.Equal(new object[] { 20020101, 1001020101, "西城区河西镇河西村码头路7号", "食品生产", "SC777", 4 },
                new[] { row["en_type_id"], row["region_id"], row["en_addr"], row["business_scope"], row["license_number"], row["stars"] });
            // A fresh session posting the same form must be refused because the name already
            // exists.
            b = new Browser().LogIn().Get(Page + "PackingHouseAdd.aspx");
            Assert.Contains("已存在", b.Post("BtnSave", form).Html);
        }

        [Fact]
        public void EditSavesWhatWasTyped()
        {
            Add("待改食品厂");
            // Number= opens the add page in edit mode with the stored row filled in.
            var b = new Browser().LogIn().Get(Page + "PackingHouseAdd.aspx?Number=" + Row("待改食品厂")["en_id"]);
            // The archive date is shown as yyyy-MM-dd.
            Assert.Equal("2026-02-02", b.Fields["txt_archive"]);
            b.Post("BtnSave", new Dictionary<string, string> { { "txt_name", "已改食品厂" }, { "txt_phone", "888" }, { "ddl_stars", "5" }, { "txt_archive", "2025-12-01" } });
            Assert.Contains("修改成功", b.Html);
            var row = Row("已改食品厂");
            Assert.Equal(new object[] { "888", 5, "2025-12-01" }, new[] { row["en_phone"], row["stars"], ((System.DateTime)row["archive_date"]).ToString("yyyy-MM-dd") });
        }

        [Fact]
        public void TheViewShowsTheUnit()
        {
            var list = List();
            // The unit's id is read from the show2 call in its list link. The quotes are
            // HTML-encoded in the markup.
            string id = Regex.Match(list.Html, "show2\\(&#39;(\\d+)&#39;\\)\"[^>]*>新华粮油加工厂<").Groups[1].Value;
            // This is a relative path, resolved against the list page's URL.
            var b = list.Get("PackingHouseShow.aspx?Number1=" + id);
            Assert.Equal("冯卫东", b.Fields["txt_principal"]);
            Assert.Equal("SC10233010200035", b.Fields["txt_license"]);
            Assert.Equal("2025-10-28", b.Fields["txt_archive"]);
            Assert.Equal(new[] { "20020101", "5" }, new[] { b.Fields["ddl_typeid"], b.Fields["ddl_stars"] });
        }
    }
}

/*
 * Covers the planting ledger list and its add, edit and detail pages, mostly comparing page HTML
 * with en_info rows. Rows runs any query and returns its rows, and Insert seeds a minimal unit of
 * type 200101. RowOf turns a unit name into the GridView row token that the rendered control names
 * carry. V, imported from Browser with using static, builds field dictionaries from name and value
 * pairs for Post. Some seeding tests delete their rows in finally or through the page's delete
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;
using static Mis.Web.Tests.Browser;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class PlantingTests
    {
        const string List = "/Admin/Modubles/Demo/Planting.aspx?type=200101";

        static DataRowCollection Rows(string sql) { return SqlServerHelper.Query(sql).Tables[0].Rows; }

        static void Insert(string name)
        {
            // Seeds a row at region 1001010101 with two stars, the region the edit test later
            // expects to stay unchanged.
            SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,archive_date,stars) values ('" + name + "',200101,1001010101,'李家村','2025-06-01',2)");
        }

        static string RowOf(Browser b, string name)
        {
            // Captures the ctl token between GridView1_ and _lkbname for the link whose text is
            // the name, so callers can rebuild postback names such as GridView1$token$lkbdel; if
            // the name is not on the current page the token is empty.
            return Regex.Match(b.Html, @"GridView1_(ctl\d+)_lkbname_\d+""[^>]*>" + name + "<").Groups[1].Value;
        }

        [Fact]
        public void TheMenuOpensTheListAndASearchFindsARow()
        {
            var b = new Browser().LogIn();
            b.Get(Regex.Match(b.Html, "href=\"([^\"]*Planting.aspx\\?type=200101)\"").Groups[1].Value);
            Assert.Contains("河西果园", b.Html);
            Assert.Contains("临江市西城区河西镇河西村", b.Html);
            // Changing the search column is its own postback, made before the search text is
            // posted.
            b.Post("DropDownList1", V("DropDownList1", "en_principal"));
            b.Post("btnselect", V("txtlogo", "张秀"));
            Assert.Contains("张庄粮食合作社", b.Html);
            Assert.DoesNotContain("河西果园", b.Html);
            // This Browser is built only from b's URL, HTML and fields, not from b itself; its
            // first-page click must show the unfiltered list again.
            var lost = new Browser { Url = b.Url, Html = b.Html, Fields = new Dictionary<string, string>(b.Fields) };
            Assert.Contains("河西果园", lost.Click("首页").Html);
            // The restricted account's menu must include this ledger's link and not the one for
            // type 200102.
            var clerk = new Browser().LogIn("clerk", "clerk123");
            Assert.Contains("Planting.aspx?type=200101", clerk.Html);
            Assert.DoesNotContain("Planting.aspx?type=200102", clerk.Html);
        }

        [Fact]
        public void PagingMovesAndTheExportSendsEveryRow()
        {
            // Ten extra rows on top of the existing ones are expected to give exactly two pages.
            for (int i = 0; i < 10; i++) Insert("分页基地" + i);
            try
            {
                var b = new Browser().LogIn().Get(List);
                Assert.Contains("<span id=\"lbcount\">2</span>", b.Html);
                b.Click("下一页");
                Assert.Contains("<span id=\"lbnow\">2</span>", b.Html);
                b.Post("btnexport");
                // One tr per stored row of this type plus one for the header: for example 14
                // stored rows must give 15 tr tags; no input tags means the export carries no form
                // controls.
                Assert.Equal(Rows("select * from en_info where en_type_id=200101").Count + 1, Regex.Matches(b.Html, "<tr").Count);
                Assert.DoesNotContain("<input", b.Html);
            }
            finally { SqlServerHelper.ExecuteSql("delete from en_info where en_name like '分页基地%'"); }
        }

        [Fact]
        public void TheListRefusesAnEmptyDeleteOrExportAndAPageOutOfRange()
        {
            var b = new Browser().LogIn().Get(List);
            Assert.Contains("请选择要删除的行", b.Post("btndel").Html);
            // Page 9 is past the last page, so the go link must refuse it.
            Assert.Contains("不能超出总页面", b.Post("lkbgo", V("txtgo", "9")).Html);
            // A search that finds nothing leaves nothing to export, which the export button must
            // report.
            b.Post("DropDownList1", V("DropDownList1", "en_name")).Post("btnselect", V("txtlogo", "无此单位"));
            Assert.Contains("没有查找到数据,无法导出", b.Post("btnexport").Html);
        }

        [Fact]
        public void DeleteRemovesTheRowAndTheCheckedRows()
        {
            Insert("待删基地甲"); Insert("待删基地乙");
            var b = new Browser().LogIn().Get(List);
            b.Post("GridView1$" + RowOf(b, "待删基地甲") + "$lkbdel");
            Assert.Contains("删除成功", b.Html);
            // The batch delete checks the other seeded row through the checkbox name rebuilt from
            // its row token.
            b.Post("btndel", V("GridView1$" + RowOf(b, "待删基地乙") + "$CheckBox1", "on"));
            Assert.DoesNotContain("待删基地", b.Html);
            Assert.Equal(0, Rows("select * from en_info where en_name like '待删基地%'").Count);
        }

        [Fact]
        public void AddSavesWhatWasTypedIntoTheChosenRegion()
        {
            var b = new Browser().LogIn().Get("/Admin/Modubles/Demo/ModifyPlanting.aspx?flag=add&type=200101");
            b.Post("DropDownList2", V("DropDownList2", "100102"));
            Assert.Contains("河西镇", b.Html);
            // DropDownList5 carries the business scope, DropDownList1 the stars and d12 the
            // archive date, as the asserts on those columns show.
            b.Post("Button4", V("txtname", "新苗花卉基地", "txtaddres", "河西村东", "txtprincipal", "马涛", "txtphone", "13900000001",
                "DropDownList5", "茶叶种植", "txtlicense", "ZY-499", "d12", "2024-12-01", "DropDownList1", "2"));
            Assert.Contains("添加成功", b.Html);
            DataRow r = Rows("select * from en_info where en_name='新苗花卉基地'")[0];
            Assert.Equal(200101, r["en_type_id"]);
            Assert.Equal(1001020101, r["region_id"]);
            Assert.Equal("茶叶种植", r["business_scope"]);
            Assert.Equal(new DateTime(2024, 12, 1), r["archive_date"]);
            Assert.Equal(2, r["stars"]);
        }

        [Fact]
        public void EditSavesWhatWasTyped()
        {
            Insert("待改基地");
            object id = Rows("select en_id from en_info where en_name='待改基地'")[0][0];
            var b = new Browser().LogIn().Get("/Admin/Modubles/Demo/ModifyPlanting.aspx?flag=modify&type=200101&en_id=" + id);
            Assert.Equal("待改基地", b.Fields["txtname"]);
            // No region list is posted, so region_id must stay at the seeded 1001010101.
            b.Post("Button4", V("txtname", "已改基地", "txtphone", "13900000002", "d12", "2024-12-05", "DropDownList1", "4"));
            Assert.Contains("修改成功", b.Html);
            DataRow r = Rows("select * from en_info where en_id=" + id)[0];
            Assert.Equal("已改基地", r["en_name"]);
            Assert.Equal(1001010101, r["region_id"]);
            Assert.Equal(new DateTime(2024, 12, 5), r["archive_date"]);
            Assert.Equal(4, r["stars"]);
        }

        [Fact]
        public void BothViewsShowTheRecord()
        {
            object id = Rows("select en_id from en_info where en_name='清水湾渔场'")[0][0];
            var b = new Browser().LogIn().Get("/Admin/Modubles/Demo/DetailSpecisebreeding.aspx?type=200102&en_id=" + id);
            Assert.Equal("黄海", b.Fields["txtprincipal"]);
            Assert.Equal("水产养殖", b.Fields["txtproduct"]);
            // A relative URL reuses the detail page for a type 200101 record, whose district list
            // must show 100102.
            b.Get("DetailSpecisebreeding.aspx?type=200101&en_id=" + Rows("select en_id from en_info where en_name='河西果园'")[0][0]);
            Assert.Equal("100102", b.Fields["DropDownList2"]);
            // In detail mode the modify page shows the record but not its save button Button4.
            b.Get("ModifyPlanting.aspx?flag=detail&type=200102&en_id=" + id);
            Assert.Equal("清水湾渔场", b.Fields["txtname"]);
            Assert.Equal("2026-05-19", b.Fields["d12"]);
            Assert.Equal("10010102", b.Fields["DropDownList3"]);
            Assert.DoesNotContain("Button4", b.Html);
        }
    }
}

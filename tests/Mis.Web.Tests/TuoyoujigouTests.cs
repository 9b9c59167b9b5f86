/*
 * Tests the list, add, edit, view, delete and export pages of the type-200404 category through
 * Browser sessions, checking results with Scalar queries. NewUnit writes a seed row straight into
 * en_info and takes the highest en_id as its id. List logs in and follows the menu link to the
 * list. The static import of Browser lets form values be written as V name/value pairs.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;
using static Mis.Web.Tests.Browser;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class TuoyoujigouTests
    {
        const string Dir = "/Admin/Modubles/Ledgermanagement/";

        static string Scalar(string sql)
        {
            var t = SqlServerHelper.Query(sql).Tables[0];
            // Returns the first column of the first row as text, or null when the query returns no
            // rows.
            return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString();
        }

        static string NewUnit(string name)
        {
            SqlServerHelper.ExecuteSql("insert into en_info (en_name, en_type_id, region_id, child_num, flag1, flag2, flag3, archive_date, stars) values (N'" + name + "', 200404, 1001010201, 20, 'Y', 'N', 'Y', '2025-06-01', 3)");
            // Taking max(en_id) as the new id relies on ids growing with each insert and on no
            // other insert running in between.
            return Scalar("select max(en_id) from en_info");
        }

        static Browser List()
        {
            var b = new Browser().LogIn();
            return b.Get(Regex.Match(b.Html, "href=\"([^\"]*Tuoyoujigou.aspx\\?type=200404)\"").Groups[1].Value);
        }

        [Fact]
        public void ListPagesAndSearches()
        {
            var b = List();
            Assert.Contains("临江市东城区城关镇李家村李家村村委旁", b.Html);
            // The counter must read page 1 of a total between 2 and 9.
            Assert.Matches("第<span id=\"lbnow\">1</span>页 / 共<span id=\"lbcount\">[2-9]</span>", b.Html);
            Assert.Contains("lbnow\">2<", b.Post("lkbnext").Html);
            Assert.Contains("不能超出总页面", b.Post("lkbgo", V("txtgo", "99")).Html);
            b.Post("Button1", V("DropDownList1", "en_principal", "txt_Tag", "马丽"));
            Assert.Contains("育英幼儿园", b.Html);
            Assert.DoesNotContain("阳光幼儿园", b.Html);
        }

        [Fact]
        public void PagingKeepsEachUsersOwnList()
        {
            var b = List();
            // A second session searches in between; b's next page must still be page 2 of its own
            // unfiltered list.
            List().Post("Button1", V("DropDownList1", "en_principal", "txt_Tag", "马丽"));
            Assert.Contains("lbnow\">2<", b.Post("lkbnext").Html);
        }

        [Fact]
        public void AddSavesATownOrDistrictWithoutChildren()
        {
            // One form is reused for both regions; only the name changes on each pass.
            var form = V("txt_child_num", "10", "RadioButtonList1", "Y", "RadioButtonList2", "Y", "RadioButtonList3", "Y", "ddlstars", "3", "txt_archive_date", "2026-07-01");
            try
            {
                // A new town 10010100 under district 100101, and a new district 100100 under city
                // 1001. Neither has children, so the saved region_id must be the new code itself.
                foreach (var region in new[] { "10010100, N'新镇', 100101", "100100, N'新区', 1001" })
                {
                    SqlServerHelper.ExecuteSql("insert into data_map (data_code, data_name, data_type) values (" + region + ")");
                    // The first comma-separated item of the values text is the data_code.
                    string code = region.Split(',')[0];
                    form["txt_Name"] = "幼儿园" + code;
                    new Browser().Get(Dir + "Tuoyoujigou_Add.aspx").Post("btnadd", form);
                    Assert.Equal(code, Scalar("select region_id from en_info where en_name=N'" + form["txt_Name"] + "'"));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the added regions and units do not reach
                // later tests.
                SqlServerHelper.ExecuteSql("delete from en_info where region_id in (10010100, 100100)");
                SqlServerHelper.ExecuteSql("delete from data_map where data_code in (10010100, 100100)");
            }
        }

        [Fact]
        public void AddSavesTheInstitution()
        {
            // Picking district 100102 posts back; the lower lists keep their first options, which
            // gives region 1001020101.
            var b = new Browser().Get(Dir + "Tuoyoujigou_Add.aspx").Post("ddl1", V("ddl1", "100102"));
            b.Post("btnadd", V("txt_Name", "河西第二幼儿园", "txt_child_num", "66", "txt_Area", "700平方米", "RadioButtonList1", "Y",
                "RadioButtonList2", "N", "RadioButtonList3", "Y", "ddlstars", "4", "txt_archive_date", "2026-07-01"));
            Assert.Contains("保存成功", b.Html);
            var row = SqlServerHelper.Query("select region_id, child_num, flag2, stars from en_info where en_name=N'河西第二幼儿园'").Tables[0].Rows[0];
            // ItemArray joined by spaces lists region_id, child_num, flag2 and stars in query
            // order.
            Assert.Equal("1001020101 66 N 4", string.Join(" ", row.ItemArray));
        }

        [Fact]
        public void EditSavesAndViewShowsTheRecord()
        {
            string id = NewUnit("待改幼儿园");
            var b = new Browser().Get(Dir + "Tuoyoujigou_Edit_2.aspx?en_id=" + id);
            // The seeded region 1001010201 puts its town 10010102 as the selected option.
            Assert.Equal("10010102", b.Fields["DropDownList3"]);
            b.Post("btnEdit", V("txt_Name", "已改幼儿园", "txt_child_num", "45", "RadioButtonList2", "Y", "txt_archive_date", "2026-02-03"));
            Assert.Contains("修改成功", b.Html);
            b.Get(Dir + "Tuoyoujigou_Edit.aspx?en_id=" + id);
            Assert.Equal("已改幼儿园", b.Fields["txt_Name"]);
            Assert.Equal("45", b.Fields["txt_child_num"]);
            Assert.Equal("Y", b.Fields["RadioButtonList2"]);
            // The edit changed no region list, so the stored region and its town are unchanged.
            Assert.Equal("1001010201", b.Fields["DropDownList4"]);
            Assert.Equal("10010102", b.Fields["DropDownList3"]);
        }

        [Fact]
        public void DeleteRemovesRowsAndPagingDoesNotBringThemBack()
        {
            string one = NewUnit("删一幼儿园"), two = NewUnit("删二幼儿园");
            // lkbend goes to the last page, where the newly seeded rows are expected.
            var b = List().Post("lkbend");
            Assert.Contains("请选择要删除的行", b.Post("btn_Delect").Html);
            // Finds the btnDele name that follows the span showing the first id, and posts it as
            // that row's delete.
            b.Post(Regex.Match(b.Html, ">" + one + "</span>.*?name=\"([^\"]*btnDele)\"", RegexOptions.Singleline).Groups[1].Value);
            Assert.DoesNotContain("删一幼儿园", b.Post("lkbend").Html);
            // The negative lookahead stops the match from crossing another CheckBox1, so it
            // captures the checkbox nearest before the second id.
            var box = Regex.Match(b.Html, "name=\"([^\"]*CheckBox1)\"(?:(?!CheckBox1).)*>" + two + "</span>", RegexOptions.Singleline).Groups[1].Value;
            Assert.Contains("删除成功", b.Post("btn_Delect", V(box, "on")).Html);
            // Scalar returns null only when neither id remains.
            Assert.Null(Scalar("select en_id from en_info where en_id in (" + one + "," + two + ")"));
        }

        [Fact]
        public void ExportSendsEveryRow()
        {
            var html = List().Post("btn_daochu").Html;
            Assert.Contains("13900001301", html);
            Assert.Contains("13900001311", html);
            // The export holds the rows but no form state, inputs or postback links.
            Assert.DoesNotContain("__VIEWSTATE", html);
            Assert.DoesNotContain("<input", html);
            Assert.DoesNotContain("__doPostBack", html);
        }
    }
}

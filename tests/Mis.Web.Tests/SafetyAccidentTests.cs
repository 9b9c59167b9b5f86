/*
 * Tests the safety-accident ledger list, add, edit, view, delete and export pages against the
 * accident_info table. NewAccident seeds a full row with a chosen id and name. List logs in and
 * follows the menu link with type=0 to reach the ledger. The tests seed ids in the 9000s, and
 * after each post they read either the returned HTML or accident_info directly.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;
using static Mis.Web.Tests.Browser;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class SafetyAccidentTests
    {
        const string Dir = "/Admin/Modubles/Ledgermanagement/";

        static void NewAccident(int id, string name)
        {
            // The insert names no columns, so the values must follow the table's column order; the
            // unit id here is 3, which the edit test reads back from ddl_en_id.
            SqlServerHelper.ExecuteSql("insert into accident_info values (" + id + ", N'" + name + "', 3, N'细菌性', 3001, N'', N'城关镇', '2026-06-01', N'', N'米饭', 2, 0, N'一般', N'赵刚', '2026-06-01', N'', N'张伟', '2026-06-02')");
        }

        static Browser List()
        {
            var b = new Browser().LogIn();
            return b.Get(Regex.Match(b.Html, "href=\"([^\"]*SafetyAccidentRe.aspx\\?type=0)\"").Groups[1].Value);
        }

        [Fact]
        public void ListPagesAndSearches()
        {
            var b = List();
            Assert.Contains("婚宴集体食物中毒", b.Html);
            // lkbnext moves to the second page, where a row absent from page one must appear.
            Assert.Contains("猪肉瘦肉精检出", b.Post("lkbnext").Html);
            Assert.Contains("不能超出总页面", b.Post("lkbgo", V("txtgo", "99")).Html);
            // A second logged-in session is opened before b searches; moving to the first page in
            // that session must still show the unfiltered list.
            var other = List();
            b.Post("Button1", V("DropDownList1", "Contaminated_food", "txt_Tag", "猪肉"));
            Assert.Contains("养殖场病死猪流入市场", b.Html);
            Assert.DoesNotContain("婚宴集体食物中毒", b.Html);
            Assert.Contains("婚宴集体食物中毒", other.Post("lkbfirst").Html);
        }

        [Fact]
        public void AddSavesTheAccident()
        {
            var b = new Browser().Get(Dir + "SafetyAccidentAdd.aspx");
            b.Post("btnadd", V("txt_accident_id", "9001", "txt_accident_name", "食堂豆角中毒", "ddl_en_id", "6", "txt_accident_type", "4003",
                "txt_occur_time", "2026-10-08", "txt_disease_num", "7", "txt_deaths_num", "0", "txt_rep_time", "2026-10-08", "txt_rec_time", "2026-10-09"));
            Assert.Contains("保存成功", b.Html);
            var row = SqlServerHelper.Query("select accident_name, en_id, accident_type, disease_num from accident_info where accident_id=9001").Tables[0].Rows[0];
            // Joining the four columns with spaces checks name, unit, type and case count in one
            // assert.
            Assert.Equal("食堂豆角中毒 6 4003 7", string.Join(" ", row.ItemArray));
        }

        [Fact]
        public void EditSavesAndViewShowsTheAccident()
        {
            NewAccident(9101, "待改事故");
            var b = new Browser().Get(Dir + "SafetyAccEidt.aspx?accident_id=9101");
            Assert.Equal("3", b.Fields["ddl_en_id"]);
            // The edit page's unit list must offer value 5 as well as the stored 3.
            Assert.Contains("value=\"5\">5<", b.Html);
            b.Post("btnEdit", V("txt_accident_name", "已改事故", "ddl_en_id", "1", "txt_deaths_num", "1", "txt_occur_time", "2026-05-30"));
            Assert.Contains("修改成功", b.Html);
            b.Get(Dir + "SafetyAccidentEidt1.aspx?accident_id=9101");
            Assert.Equal("已改事故", b.Fields["txt_accident_name"]);
            Assert.Equal("1", b.Fields["txt_en_id"]);
            Assert.Equal("1", b.Fields["txt_deaths_num"]);
            Assert.Equal("2026-05-30", b.Fields["txt_occur_time"]);
        }

        [Fact]
        public void DeleteRemovesRowsAndPagingDoesNotBringThemBack()
        {
            NewAccident(9201, "删一事故");
            NewAccident(9202, "删二事故");
            // lkbend moves to the last page, where the newly seeded ids are expected; deleting
            // with nothing checked must be refused first.
            var b = List().Post("lkbend");
            Assert.Contains("请选择要删除的行", b.Post("btn_Delect").Html);
            // Takes the first btnDele name after the span holding 9201; Singleline lets .*? run
            // across lines within the row.
            b.Post(Regex.Match(b.Html, ">9201</span>.*?name=\"([^\"]*btnDele)\"", RegexOptions.Singleline).Groups[1].Value);
            // Going to the last page again must not bring the deleted row back.
            Assert.DoesNotContain("删一事故", b.Post("lkbend").Html);
            // The tempered group keeps the match inside the row for 9202, since no other CheckBox1
            // may lie between the captured name and the id span.
            var box = Regex.Match(b.Html, "name=\"([^\"]*CheckBox1)\"(?:(?!CheckBox1).)*>9202</span>", RegexOptions.Singleline).Groups[1].Value;
            Assert.Contains("删除成功", b.Post("btn_Delect", V(box, "on")).Html);
            Assert.Equal(0, SqlServerHelper.Query("select * from accident_info where accident_id in (9201, 9202)").Tables[0].Rows.Count);
        }

        [Fact]
        public void ExportSendsEveryRowInAClosedStyleSheet()
        {
            var html = List().Post("btn_daochu").Html;
            Assert.Contains("2025-03-13", html);
            Assert.Contains("2026-09-14", html);
            // The export must carry no script block, only the sheet's markup.
            Assert.DoesNotContain("</script>", html);
        }
    }
}

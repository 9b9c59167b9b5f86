/*
 * Drives the list and dialog pages for en_info records through logged-in Browser sessions, and
 * checks both the rendered HTML and the table behind them. Rows, Make and Drop reach the table
 * directly. Make seeds a row of type 200405 and returns its en_id. Rows finds rows by a LIKE
 * pattern on en_principal, and Drop deletes by the same pattern, so a trailing % clears a whole
 * batch. Add fills and submits the dialog in a fresh session. Most tests use a principal of their
 * own and drop it afterwards, since all of them share one database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;
using Xunit;
using static Mis.Web.Tests.Browser;

namespace Mis.Web.Tests
{
    /// <summary>
    /// Tests in the "site" collection are not run in parallel with each other, which matters
    /// because they all read and write the same tables.
    /// </summary>
    [Collection("site")]
    public class BenDiBangChuTests
    {
        const string List = "/Admin/Modubles/Demo/BenDiBangChu.aspx", Dialog = "/Admin/Modubles/Demo/Bnedichubangmotai.aspx";

        static DataTable Rows(string principal)
        {
            return SqlServerHelper.Query("select * from en_info where en_principal like @p", new SqlParameter("@p", principal)).Tables[0];
        }

        /// <summary>
        /// Returns the en_id of the first row Rows finds for the principal, so each test passes a
        /// principal that no other row uses.
        /// </summary>
        static int Make(string principal, string addr = "一组1号")
        {
            SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,health_certificate,archive_date,stars) values (N'老街小吃',200405,1001020101,@a,@p,'139','True','2026-01-05',3)",
                new SqlParameter("@a", addr), new SqlParameter("@p", principal));
            return Convert.ToInt32(Rows(principal).Rows[0]["en_id"]);
        }

        static void Drop(string principal)
        {
            SqlServerHelper.ExecuteSql("delete from en_info where en_principal like @p", new SqlParameter("@p", principal));
        }

        static Browser Add(string principal, string company = "老街小吃")
        {
            // Region and type are not posted here, yet AddSavesWhatWasTyped expects 200405 and
            // 1001010101 in the saved row, so both come from the dialog's own defaults.
            return new Browser().LogIn().Get(Dialog).Post("btn_reg", V("txt_username", principal, "txt_addr", "二组2号", "txt_enname", company, "DropDownList1", "False", "drpstars", "5"));
        }

        [Fact]
        public void TheListShowsSearchesAndPages()
        {
            var b = new Browser().LogIn();
            // After login the menu links the list page into the modulePanel frame.
            Assert.Contains("BenDiBangChu.aspx\" target=\"modulePanel\">本地帮厨", b.Html);
            b.Get(List);
            Assert.Contains("西城区河西镇河西村江边路27号", b.Html);
            // Searching en_name by a fragment keeps only rows whose company name contains it.
            b.Post("btnchaxun", V("ddlchaxuntiaojian", "en_name", "txt_Tag", "老街"));
            Assert.Contains("周小梅", b.Html);
            Assert.DoesNotContain("张桂兰", b.Html);
            // A second session loads the unfiltered list between the search and the page click,
            // and the first session's first page must still be filtered, so the search is held per
            // session.
            new Browser().LogIn().Get(List);
            Assert.DoesNotContain("张桂兰", b.Click("首页").Html);
            try
            {
                // Eight extra rows push the last one, 翻页7, off the first page, so it shows only
                // after 下一页.
                for (int i = 0; i < 8; i++) Make("翻页" + i);
                b.Get(List);
                Assert.DoesNotContain("翻页7", b.Html);
                Assert.Contains("翻页7", b.Click("下一页").Html);
            }
            finally { Drop("翻页%"); }
        }

        [Fact]
        public void AddSavesWhatWasTyped()
        {
            Assert.Contains("添加成功", Add("添加人").Html);
            DataRow r = Rows("添加人").Rows[0];
            // The values are compared element by element as objects: stars is 5 from drpstars, and
            // health_certificate holds the text posted from DropDownList1.
            Assert.Equal(new object[] { "二组2号", 200405, 1001010101, "False", 5 }, new[] { r["en_addr"], r["en_type_id"], r["region_id"], r["health_certificate"], r["stars"] });
            Drop("添加人");
        }

        [Fact]
        public void AddRefusesADuplicate()
        {
            // The seeded row has the same principal and the same address that Add posts, which is
            // the pair the dialog refuses.
            Make("重复人", "二组2号");
            Assert.Contains("该人员已存在", Add("重复人").Html);
            // A single row shows that the refused add wrote nothing.
            Assert.Equal(1, Rows("重复人").Rows.Count);
            Drop("重复人");
        }

        [Fact]
        public void AddWithAnEmptyCompanySavesNothing()
        {
            // There is no Drop because nothing may have been written.
            Assert.DoesNotContain("添加成功", Add("空公司人", "").Html);
            Assert.Equal(0, Rows("空公司人").Rows.Count);
        }

        [Fact]
        public void AnUnknownCompanyIsWarnedOfAndStillSaved()
        {
            // The unknown-company warning and the success message appear together, so the warning
            // does not block the save.
            var html = Add("无名公司人", "无此公司").Html;
            Assert.Contains("公司名称不存在", html);
            Assert.Contains("添加成功", html);
            Drop("无名公司人");
        }

        [Fact]
        public void EditSavesWhatWasTyped()
        {
            // Number= opens the dialog in edit mode, filled from the stored row, so ddl3 shows its
            // region 1001020101.
            var b = new Browser().LogIn().Get(Dialog + "?Number=" + Make("修改人"));
            Assert.Equal("1001020101", b.Fields["ddl3"]);
            // Posting ddl1 alone is the postback that refills the lower region lists. With 100101
            // chosen and nothing below it picked, the save stores 1001010101.
            b.Post("ddl1", V("ddl1", "100101"));
            Assert.Contains("修改成功", b.Post("btn_reg", V("txt_phone", "13700000000", "drpstars", "1")).Html);
            DataRow r = Rows("修改人").Rows[0];
            Assert.Equal(new object[] { "13700000000", 1001010101, 1 }, new[] { r["en_phone"], r["region_id"], r["stars"] });
            Drop("修改人");
        }

        [Fact]
        public void EditRefusesToCopyAnotherHelper()
        {
            Make("原有人");
            var b = new Browser().LogIn().Get(Dialog + "?Number=" + Make("另一人", "三组3号"));
            // Giving the second row the principal and address of the first must be refused, and
            // the second row must stay as it was.
            Assert.Contains("该人员已存在", b.Post("btn_reg", V("txt_username", "原有人", "txt_addr", "一组1号")).Html);
            Assert.Equal(1, Rows("另一人").Rows.Count);
            Drop("原有人"); Drop("另一人");
        }

        [Fact]
        public void ViewShowsTheRecordReadOnly()
        {
            // Number1= opens the same dialog read-only, with no save button rendered.
            var b = new Browser().LogIn().Get(Dialog + "?Number1=" + Make("查看人"));
            Assert.Equal("老街小吃", b.Fields["txt_enname"]);
            Assert.Contains("readonly", b.Html);
            Assert.Contains("河西村", b.Html);
            Assert.DoesNotContain("btn_reg", b.Html);
            Drop("查看人");
        }

        [Fact]
        public void DeleteRemovesTheRowAndTheCheckedRows()
        {
            Make("删除甲"); Make("删除乙");
            var b = new Browser().LogIn().Get(List);
            // The search narrows the list to the one seeded row, so the 删除 link removes it.
            b.Post("btnchaxun", V("ddlchaxuntiaojian", "en_principal", "txt_Tag", "删除甲")).Click("删除");
            Assert.Equal(0, Rows("删除甲").Rows.Count);
            b.Post("btnchaxun", V("ddlchaxuntiaojian", "en_principal", "txt_Tag", "删除乙"));
            // With only the seeded row listed, checking CheckBox1 and posting btn_shanchu must
            // delete exactly one row.
            Assert.Contains("共删除1条", b.Post("btn_shanchu", V("CheckBox1", "on")).Html);
            Assert.Equal(0, Rows("删除乙").Rows.Count);
        }

        [Fact]
        public void ExportSendsEveryRowAsPlainText()
        {
            try
            {
                for (int i = 0; i < 8; i++) Make("导出" + i);
                // Button4 answers with the sheet in place of the page. 导出7 shows it is not cut to
                // the first page, and the absent inputs and postback script show it is plain text.
                string sheet = new Browser().LogIn().Get(List).Post("Button4").Html;
                Assert.Contains("张桂兰", sheet);
                Assert.Contains("导出7", sheet);
                Assert.DoesNotContain("checkbox", sheet);
                Assert.DoesNotContain("__doPostBack", sheet);
                Assert.DoesNotContain("<input", sheet);
            }
            finally { Drop("导出%"); }
        }

        [Fact]
        public void ThePickerReturnsTheUnitChosenAfterASearch()
        {
            // The search is made first, and another session then opens the picker, so the first
            // page clicked afterwards must still hold the searched unit.
            var b = new Browser().LogIn().Get("/Admin/Modubles/Ledgermanagement/Banchumotai1.aspx");
            b.Post("btnchaxun", V("txt_Tag", "一中"));
            new Browser().LogIn().Get("/Admin/Modubles/Ledgermanagement/Banchumotai1.aspx");
            b.Click("首页");
            Assert.Contains("window.returnValue='东城一中食堂'", b.Click("选择").Html);
        }
    }
}

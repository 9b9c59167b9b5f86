/*
 * Drives the code-table maintenance page, the paging data classes and the shell pages against the
 * running site, and checks each result against the database. Count runs raw SQL through
 * SqlServerHelper, so page output and helper counts are compared with what is actually stored. The
 * tree page is driven through Browser sessions: a node is clicked, then a button is posted, and
 * the rows are checked.
 */
using System.Collections.Generic;
using System.Data;
using Mis.DAL.MisDBSQLServer;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    /// <summary>
    /// Joining the "site" collection shares the one SiteFixture, so the tests run one after another
    /// against the same started site and database.
    /// </summary>
    [Collection("site")]
    public class ShellTests
    {
        /// <summary>
        /// Returns the number of rows in the first result table, so the queries select rows rather
        /// than a count column.
        /// </summary>
        static int Count(string sql)
        {
            return SqlServerHelper.Query(sql).Tables[0].Rows.Count;
        }

        [Fact]
        public void CodeTableMaintenanceAddsAChildAndRefusesADuplicateCode()
        {
            var b = new Browser().Get("/Admin/Modubles/Demo/DataMaintenance.aspx");
            // DropDownList1 is not a submit input, so Post sends it as __EVENTTARGET, triggering
            // its AutoPostBack, which fills the tree with the type-1 entries.
            b.Post("DropDownList1", new Dictionary<string, string> { { "DropDownList1", "1" } });
            Assert.Contains("东城区", b.Html);
            b.Click("临江市");
            Assert.Equal("1001", b.Fields["TextBox1"]);
            // A second session clicks a different node between b's click and b's Button1 post; the
            // TextBox3 check then shows b still works on its own selection (1001).
            new Browser().Get("/Admin/Modubles/Demo/DataMaintenance.aspx").Post("DropDownList1", new Dictionary<string, string> { { "DropDownList1", "1" } }).Click("东城区");
            b.Post("Button1");
            Assert.Equal("1001", b.Fields["TextBox3"]);
            b.Post("Button4", new Dictionary<string, string> { { "TextBox1", "100109" }, { "TextBox2", "北湖区" } });
            Assert.Contains("添加成功", b.Html);
            Assert.Contains("北湖区", b.Html);
            // The new row's data_type is the selected parent's code, 1001.
            Assert.Equal(1, Count("select * from data_map where data_code=100109 and data_type=1001"));

            b.Click("北湖区");
            // TextBox1 is changed to 100199 before deleting, yet the row coded 100109 goes, so
            // deletion follows the clicked node and not the text box.
            b.Post("Button2", new Dictionary<string, string> { { "TextBox1", "100199" } });
            Assert.Equal(0, Count("select * from data_map where data_code=100109"));

            b.Click("东城区");
            b.Post("Button3", new Dictionary<string, string> { { "TextBox1", "100102" } });
            Assert.Contains("编码重复", b.Html);
            // Editing to the existing code 100102 is refused, and the edited node's row (100101)
            // is still there exactly once.
            Assert.Equal(1, Count("select * from data_map where data_code=100101"));
        }

        [Fact]
        public void PagingHelpersCountAndPageTheirUnits()
        {
            var all = new DBSQLServer();
            // GetAllCount on this class takes a select-all query and returns its row count.
            int units = (int)all.GetAllCount("select * from en_info");
            Assert.Equal(Count("select * from en_info"), units);
            // Page index 0 with size 2 returns the first two rows, which assumes at least two
            // units exist.
            Assert.Equal(2, all.GetCurrentPage("select * from en_info", 0, 2).Tables[0].Rows.Count);
            var nongzi = new DBSQLServer_nongzi();
            Assert.Equal(units, (int)nongzi.GetAllCount("select count(*) from en_info"));
            // Page index 1 of size 2 is the second page, so it holds min(2, units - 2) rows; with
            // 5 units that is 2, with 3 units it is 1.
            Assert.Equal(System.Math.Min(2, units - 2), nongzi.GetCurrentPage("select * from en_info", 1, 2).Tables[0].Rows.Count);

            var catering = new DBSQLServerzw();
            Assert.Equal(Count("select * from en_info where en_type_id in (200402,20040101,20040102,20040103,20040104)"), (int)catering.GetAllCount());
            DataTable page = catering.GetCurrentPage(0, 10).Tables[0];
            // The first page of 10 holding every matching row assumes this category has at most
            // ten rows.
            Assert.Equal((int)new DBSQLServerzw().GetAllCount(), page.Rows.Count);
            var production = new MisDBSQLServer();
            Assert.Equal(Count("select * from en_info where business_scope='食品生产'"), (int)production.GetAllCount());
            Assert.Equal("食品生产", production.GetCurrentPage(0, 10).Tables[0].Rows[0]["business_scope"]);
            var farmStays = new Mis.Web.code.DBSQLServerNongjiale();
            Assert.True((int)farmStays.GetAllCount() > 0);
            Assert.Equal(200406, farmStays.GetCurrentPage(0, 10).Tables[0].Rows[0]["en_type_id"]);
        }

        [Fact]
        public void ShellPagesOpen()
        {
            // Finding the form id shows the page rendered; Read has already failed the test on a
            // non-success status.
            Assert.Contains("form1", new Browser().Get("/Default.aspx").Html);
            Assert.Contains("form1", new Browser().Get("/Error.aspx").Html);
            Assert.Contains("form1", new Browser().Get("/Admin/Frameset/Welcome.aspx").Html);
        }
    }
}

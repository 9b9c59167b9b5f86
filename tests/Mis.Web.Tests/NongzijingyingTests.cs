/*
 * Tests the farm-supply dialogs for adding, editing and viewing rows of en_type_id 200303 in
 * en_info. Row reads the first stored row for an exact name, and Form fills every add field with
 * fixed values apart from name and stars. Tests post the dialogs through Browser, first changing
 * the region dropdowns where needed, and then compare the stored columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class NongzijingyingTests
    {
        const string Dir = "/Admin/Modubles/Ledgermanagement/";

        static DataRow Row(string name)
        {
            return SqlServerHelper.Query("select * from en_info where en_type_id=200303 and en_name='" + name + "'").Tables[0].Rows[0];
        }

        static Dictionary<string, string> Form(string name, string stars)
        {
            return new Dictionary<string, string> { { "txtname", name }, { "txtaddr", "集市口" }, { "txtprincipal", "郑农" }, { "txtphone", "13500000001" },
                { "txtbusiness_scope", "化肥" }, { "txtremarks", "新店" }, { "ddlxingji", stars }, { "archive_date", "2026-04-05" } };
        }

        [Fact]
        public void TheMenuOpensTheAddDialogWhichSavesWhatWasTyped()
        {
            var b = new Browser().LogIn();
            b.Get(Regex.Match(b.Html, "href=\"([^\"]*motaiAddNongzijingying.aspx\\?type=200303)\"").Groups[1].Value);
            // Choosing district 100102 reloads the lower lists; saving without touching them
            // stores the default under that district, 1001020101 as asserted.
            b.Post("DropDownList2", new Dictionary<string, string> { { "DropDownList2", "100102" } }).Post("btn_baocun", Form("河西农资站", "4"));
            Assert.Contains("添加成功", b.Html);
            DataRow r = Row("河西农资站");
            Assert.Equal(1001020101, r["region_id"]);
            Assert.Equal("集市口", r["en_addr"]);
            Assert.Equal("化肥", r["business_scope"]);
            Assert.Equal(4, r["stars"]);
        }

        [Fact]
        public void TheAddDialogSavesATownOrDistrictWithoutChildren()
        {
            try
            {
                // Each entry is a data_map values list: a town under 100101 with no villages, then
                // a district under 1001 with no towns; the saved region_id must then be that new
                // code itself.
                foreach (var region in new[] { "10010100, N'新镇', 100101", "100100, N'新区', 1001" })
                {
                    SqlServerHelper.ExecuteSql("insert into data_map (data_code, data_name, data_type) values (" + region + ")");
                    // Splitting on commas and taking the first part gives the bare code, e.g.
                    // "10010100" from the first entry, used both in the unit name and as the
                    // expected region_id.
                    string code = region.Split(',')[0];
                    new Browser().Get(Dir + "motaiAddNongzijingying.aspx?type=200303").Post("btn_baocun", Form("农资站" + code, "3"));
                    Assert.Equal(int.Parse(code), Row("农资站" + code)["region_id"]);
                }
            }
            finally
            {
                // Units go before the regions they point at, and in finally so a failed assert
                // still clears both.
                SqlServerHelper.ExecuteSql("delete from en_info where region_id in (10010100, 100100)");
                SqlServerHelper.ExecuteSql("delete from data_map where data_code in (10010100, 100100)");
            }
        }

        [Fact]
        public void EditShowsTheStoredStarsAndSavesWhatWasTyped()
        {
            var b = new Browser().Get(Dir + "Nongzijingyingmotai.aspx?type=200303&en_id=" + Row("丰收农资店")["en_id"]);
            // The edit page must load the stored stars and the stored village code into its lists.
            Assert.Equal("4", b.Fields["ddlxingji"]);
            Assert.Equal("1001010101", b.Fields["DropDownList4"]);
            Assert.Contains("<option selected=\"selected\" value=\"4\">☆☆☆☆</option>", b.Html);
            b.Post("DropDownList3", new Dictionary<string, string> { { "DropDownList3", "10010102" } })
                .Post("btn_baocun", new Dictionary<string, string> { { "txtname", "丰收农资总店" }, { "ddlxingji", "5" }, { "archive_date", "2025-03-30" } });
            Assert.Contains("修改成功", b.Html);
            DataRow r = Row("丰收农资总店");
            Assert.Equal(1001010201, r["region_id"]);
            Assert.Equal(5, r["stars"]);
            Assert.Equal("钱丰收", r["en_principal"]);
        }

        [Fact]
        public void ViewShowsTheRecord()
        {
            var b = new Browser().Get(Dir + "motaiSelectNongzijingying.aspx?type=200303&en_id=" + Row("惠农农资超市")["en_id"]);
            Assert.Equal("周惠农", b.Fields["txtprincipal"]);
            Assert.Equal("化肥、农膜、农机配件", b.Fields["txtbusiness_scope"]);
            Assert.Equal("5", b.Fields["ddlxingji"]);
            Assert.Contains("readonly", b.Html);
        }
    }
}

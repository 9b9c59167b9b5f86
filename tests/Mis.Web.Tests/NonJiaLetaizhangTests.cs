/*
 * Exercises the farm-stay ledger list and its add, edit and view dialog, checking pages by their
 * HTML and by rows read back from en_info with en_type_id 200406. Rows filters by exact name and
 * Form supplies a full, valid set of dialog fields. Add posts that form and returns the new en_id
 * for tests that need an existing record. Most tests open the list and dialog URLs directly with a
 * new Browser that has not called LogIn; only the menu test logs in.
 */
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class NonJiaLetaizhangTests
    {
        /// <summary>
        /// The dialog serves three modes by query string: no parameter for add, number for edit and
        /// number1 for view, as the tests below use it.
        /// </summary>
        const string List = "/Admin/Modubles/Demo/NonJiaLetaizhang.aspx?type=200406", Dialog = "/Admin/Modubles/Demo/Nonjialetaizhangtj.aspx";

        static DataTable Rows(string name)
        {
            // Returns the whole table rather than one row, so callers can check a count of zero or
            // one as well as read fields.
            return SqlServerHelper.Query("select * from en_info where en_type_id=200406 and en_name='" + name + "'").Tables[0];
        }

        static Dictionary<string, string> Form(string name)
        {
            return new Dictionary<string, string> { { "txt_en_name", name }, { "txt_addr", "一组" }, { "txt_principal", "周农" },
                { "Tex_phone", "13700000001" }, { "txt_number", "NJL-T" }, { "txt_remarks", "新开" }, { "DropDownList4", "3" }, { "TextBox1", "2026-02-03" } };
        }

        static int Add(string name)
        {
            // Success is asserted here, so a test built on Add fails at this point if the add
            // itself is refused.
            var b = new Browser().Get(Dialog).Post("btn_reg", Form(name));
            Assert.Contains("添加成功", b.Html);
            return (int)Rows(name).Rows[0]["en_id"];
        }

        [Fact]
        public void TheMenuOpensTheListWhichPagesAndSearches()
        {
            var b = new Browser().LogIn();
            b.Get(Regex.Match(b.Html, "href=\"([^\"]*NonJiaLetaizhang.aspx\\?type=200406)\"").Groups[1].Value);
            Assert.Contains("江边农家乐", b.Html);
            Assert.DoesNotContain("山里红农家乐", b.Html);
            b.Click("下一页");
            Assert.Contains("山里红农家乐", b.Html);
            b.Post("Button1", new Dictionary<string, string> { { "ddlchaxuntiaojian", "en_principal" }, { "txt_Tag", "王建国" } });
            Assert.Contains("桃花源山庄", b.Html);
            Assert.DoesNotContain("江边农家乐", b.Html);
            // Another session loads the list before b pages again; b's first page must still be
            // filtered by b's own search, so one session's list does not reset another's.
            new Browser().Get(List);
            Assert.DoesNotContain("江边农家乐", b.Click("首页").Html);
        }

        [Fact]
        public void TheExportSendsEveryRow()
        {
            var b = new Browser().Get(List);
            // The export posts every current form field plus Button3 through a plain HttpClient
            // instead of Browser, so the raw response bytes can be read.
            var form = new FormUrlEncodedContent(new Dictionary<string, string>(b.Fields) { { "Button3", "x" } });
            // The bytes are decoded as GB2312 so the Chinese names can be searched as text; any
            // other decoding would garble them and the checks would fail.
            var sheet = Encoding.GetEncoding("GB2312").GetString(new HttpClient().PostAsync(b.Url, form).Result.Content.ReadAsByteArrayAsync().Result);
            Assert.Contains("江边农家乐", sheet);
            Assert.Contains("山里红农家乐", sheet);
        }

        [Fact]
        public void AddSavesWhatWasTypedAndRefusesADuplicateName()
        {
            var b = new Browser().Get(Dialog);
            // The town list starts on 10010101; switching it to 10010102 makes the saved region_id
            // 1001010201 and prefixes the address with that area's names, as asserted below.
            Assert.Equal("10010101", b.Fields["DropDownList2"]);
            b.Post("DropDownList2", new Dictionary<string, string> { { "DropDownList2", "10010102" } }).Post("btn_reg", Form("柳岸人家"));
            Assert.Contains("添加成功", b.Html);
            DataRow r = Rows("柳岸人家").Rows[0];
            Assert.Equal(1001010201, r["region_id"]);
            Assert.Equal("东城区新华镇张庄村一组", r["en_addr"]);
            Assert.Equal(3, r["stars"]);
            Assert.Equal("NJL-T", r["license_number"]);
            // A second add with the same name must be refused and leave exactly one stored row.
            b = new Browser().Get(Dialog).Post("btn_reg", Form("柳岸人家"));
            Assert.Contains("该名称已存在", b.Html);
            Assert.Equal(1, Rows("柳岸人家").Rows.Count);
        }

        [Fact]
        public void AddWithAnEmptyNameSavesNothing()
        {
            var b = new Browser().Get(Dialog).Post("btn_reg", Form(""));
            Assert.Contains("请输入名称", b.Html);
            Assert.Equal(0, Rows("").Rows.Count);
        }

        [Fact]
        public void AddInADistrictWithoutTownsAsksForARegion()
        {
            // Adds a district code with no children in data_map, so no town or village can be
            // chosen; finally removes it even when an assert fails, since other tests read the
            // same table.
            SqlServerHelper.ExecuteSql("insert into data_map values (100109, '新区', 1001)");
            try
            {
                var b = new Browser().Get(Dialog).Post("DropDownList1", new Dictionary<string, string> { { "DropDownList1", "100109" } });
                Assert.Contains("请选择地区", b.Post("btn_reg", Form("新区农庄")).Html);
                Assert.Equal(0, Rows("新区农庄").Rows.Count);
            }
            finally { SqlServerHelper.ExecuteSql("delete from data_map where data_code=100109"); }
        }

        [Fact]
        public void EditSavesWhatWasTypedAndRefusesToCopyAnotherUnit()
        {
            int id = Add("半山居");
            var b = new Browser().Get(Dialog + "?number=" + id);
            Assert.Equal("东城区城关镇李家村一组", b.Fields["txt_addr"]);
            // Only three fields are posted; the rest keep the values the edit page loaded, which
            // is why the stored address is expected to stay the same.
            b.Post("btn_reg", new Dictionary<string, string> { { "DropDownList4", "5" }, { "txt_number", "NJL-E" }, { "txt_remarks", "扩建" } });
            Assert.Contains("修改成功", b.Html);
            DataRow r = Rows("半山居").Rows[0];
            Assert.Equal("东城区城关镇李家村一组", r["en_addr"]);
            Assert.Equal(5, r["stars"]);
            Assert.Equal("NJL-E", r["license_number"]);
            Assert.Equal("扩建", r["remarks"]);
            // Posting another unit's name, address, principal and phone onto this record must be
            // refused as a duplicate person and leave the record unchanged.
            b = new Browser().Get(Dialog + "?number=" + id).Post("btn_reg", new Dictionary<string, string> {
                { "txt_en_name", "桃花源山庄" }, { "txt_addr", "东城区城关镇王家村桃林路8号" }, { "txt_principal", "王建国" }, { "Tex_phone", "13900010002" } });
            Assert.Contains("该人员已存在", b.Html);
            Assert.Equal(1, Rows("半山居").Rows.Count);
        }

        [Fact]
        public void ViewShowsTheRecordReadOnly()
        {
            var b = new Browser().Get(Dialog + "?number1=" + Rows("江边农家乐").Rows[0]["en_id"]);
            Assert.Equal("江边农家乐", b.Fields["txt_en_name"]);
            Assert.Equal("1001020101", b.Fields["DropDownList3"]);
            Assert.Contains("readonly", b.Html);
            Assert.DoesNotContain("btn_reg", b.Html);
        }

        [Fact]
        public void DeleteRemovesACheckedRowAndARow()
        {
            Add("待拆一号");
            Add("待拆二号");
            // Searching by the exact name narrows the list to one row, so the single CheckBoxItem
            // field checks just that row.
            var b = new Browser().Get(List).Post("Button1", new Dictionary<string, string> { { "txt_Tag", "待拆一号" } });
            b.Post("btn_shanchu", new Dictionary<string, string> { { "CheckBoxItem", "on" } });
            Assert.Contains("删除成功", b.Html);
            Assert.Equal(0, Rows("待拆一号").Rows.Count);
            // After narrowing to the other seeded row, clicking 删除 removes it, while the unrelated
            // existing unit must still be listed.
            b.Post("Button1", new Dictionary<string, string> { { "txt_Tag", "待拆二号" } }).Click("删除");
            Assert.Equal(0, Rows("待拆二号").Rows.Count);
            Assert.Contains("江边农家乐", b.Html);
        }
    }
}

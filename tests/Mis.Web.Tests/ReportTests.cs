/*
 * Checks the chart pages under ReportMade by extracting series from the generated script and
 * recomputing the same figures in SQL. Count returns the first column of the first row as text, so
 * it compares directly with chart values. List takes the first capture of a pattern and splits it
 * on commas, trimming spaces and single quotes. Every page is opened with a new Browser that does
 * not log in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mis.DBUtility;
using Xunit;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class ReportTests
    {
        static string Count(string sql)
        {
            return SqlServerHelper.Query(sql).Tables[0].Rows[0][0].ToString();
        }

        static List<string> List(string html, string pattern)
        {
            // For a capture of "'a', 'b'" this returns ["a", "b"]; when the pattern does not match
            // it returns one empty string, not an empty list.
            return Regex.Match(html, pattern).Groups[1].Value.Split(',').Select(v => v.Trim().Trim('\'')).ToList();
        }

        [Fact]
        public void DataComparisonCountsTheUnitsOfACategoryPerYear()
        {
            var b = new Browser().Get("/ReportMade/DataComparison.aspx");
            // Posting rd1=2 must switch the page to the gray theme script checked next.
            b.Post("rd1", new Dictionary<string, string> { { "rd1", "2" } });
            Assert.Contains("themes/gray.js", b.Html);
            var years = List(b.Html, @"categories:\[([^\]]*)\]");
            // Each year on the x axis is counted again in SQL for types whose parent is 2001,
            // joined in the same order, e.g. counts 3 and 5 give "3,5", which must appear verbatim
            // as the series data.
            string counts = string.Join(",", years.Select(y => Count("select count(*) from en_info e join data_map d on e.en_type_id=d.data_code where d.data_type=2001 and year(e.archive_date)=" + y)));
            Assert.Contains("{name:'种养殖',data:[" + counts + "]}", b.Html);
        }

        [Fact]
        public void InspectionTrendShowsTheMonthlyPassRatesOfTheChosenYear()
        {
            var b = new Browser().Get("/ReportMade/FoodSafetyInspectionQualifiedRateTrend.aspx");
            b.Post("drp_year", new Dictionary<string, string> { { "drp_year", "2025" } });
            b.Post("drp_diagram", new Dictionary<string, string> { { "drp_diagram", "2" } });
            Assert.Contains("'line'", b.Html);
            // Rates are parsed with the invariant culture so a period is read as the decimal point
            // whatever the machine's culture.
            var rates = List(b.Html, @"name:'蔬菜农药残留',data:\[([^\]]*)\]").Select(r => decimal.Parse(r, CultureInfo.InvariantCulture));
            // Stored rates are ordered by month so the sequence lines up one for one with the
            // chart's points.
            var stored = SqlServerHelper.Query("select pass_rate from detect_task where item_id=1 and year(detect_month)=2025 order by detect_month").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDecimal(r[0]));
            Assert.Equal(stored, rates);
        }

        [Fact]
        public void LawReportCountsTheUnitsOfEachIndustryInTheChosenYear()
        {
            var b = new Browser().Get("/ReportMade/LawReport.aspx");
            b.Post("btnSelect", new Dictionary<string, string> { { "drpYear", "2025" } });
            Assert.Contains("2025年度数量分析图", b.Html);
            var names = List(b.Html, @"categories:\[([^\]]*)\]");
            var data = List(b.Html, @"data: \[([^\]]*)\]");
            // The bar for 种养殖 is found by its position in categories and must equal the count of
            // units whose type code starts with 2001 in that year.
            Assert.Equal(Count("select count(*) from en_info where en_type_id like '2001%' and year(archive_date)=2025"), data[names.IndexOf("种养殖")]);
            // The axis max must be the largest bar plus 100, e.g. a top value of 37 must show
            // max:137.
            Assert.Contains("max:" + (data.Max(int.Parse) + 100), b.Html);
        }

        [Fact]
        public void AreaStatisticsCountsTheUnitsOfEachSubArea()
        {
            var b = new Browser().Get("/ReportMade/Management_area_statistics.aspx");
            b.Post("DropDownList1", new Dictionary<string, string> { { "DropDownList1", "100102" } });
            var names = List(b.Html, @"categories: \[\s*([^\]]*?)\s*\]");
            var data = List(b.Html, @"data:\[\s*([^\]]*)\]");
            // The count for 河西镇 covers units registered at the town itself or at any area whose
            // parent is the town.
            Assert.Equal(Count("select count(*) from en_info where region_id=10010201 or region_id in (select data_code from data_map where data_type=10010201)"), data[names.IndexOf("河西镇")]);
        }

        [Fact]
        public void AccidentCategoryChartCountsTheAccidentsOfTheChosenYearInEachKind()
        {
            var b = new Browser().Get("/ReportMade/Niandushiguleibiefenxitu.aspx");
            b.Post("btnSelect", new Dictionary<string, string> { { "drpYear", "2025" } });
            var names = List(b.Html, @"categories:\[([^\]]*)\]");
            var data = List(b.Html, @"data: \[([^\]]*)\]");
            Assert.Equal(Count("select count(*) from accident_info where accident_type=3001 and year(occur_time)=2025"), data[names.IndexOf("食物中毒")]);
            b.Post("drpXZ", new Dictionary<string, string> { { "drpXZ", "2" } });
            Assert.Contains("'pie'", b.Html);
            // The pie slice percentages are summed and allowed half a point either side of 100 to
            // absorb rounding.
            decimal shares = Regex.Matches(b.Html, @"\['[^']*',([\d.]+)\]").Cast<Match>().Sum(m => decimal.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
            Assert.InRange(shares, 99.5m, 100.5m);
            b.Post("drpXZ", new Dictionary<string, string> { { "drpXZ", "4" } });
            Assert.Contains("'line'", b.Html);
        }

        [Fact]
        public void AccidentNatureChartSharesTheAccidentsOfEachNature()
        {
            var b = new Browser().Get("/ReportMade/SGsort.aspx");
            b.Post("btnSelect", new Dictionary<string, string> { { "drpYear", "2025" } });
            var slice = Regex.Match(b.Html, @"data:\[\['([^']*)',([\d.]+)\]");
            // Recomputes the first slice: its category's count times 100 over all accidents in
            // categories under 4 that year, e.g. 3 of 8 gives 37.5, rounded to one place before
            // comparing.
            decimal share = decimal.Parse(Count("select count(*) from accident_info a join data_map d on a.accident_type=d.data_code where d.data_name='" + slice.Groups[1].Value + "' and year(occur_time)=2025")) * 100
                / decimal.Parse(Count("select count(*) from accident_info a join data_map d on a.accident_type=d.data_code where d.data_type=4 and year(occur_time)=2025"));
            Assert.Equal(Math.Round(share, 1), decimal.Parse(slice.Groups[2].Value, CultureInfo.InvariantCulture));
        }
    }
}

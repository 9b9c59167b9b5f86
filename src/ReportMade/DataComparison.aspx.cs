/*
 * Builds the option text for a Highcharts line chart that compares, per year, how many en_info
 * rows fall under each of four category groups. JsonAgrCustomerData runs the queries and fills
 * Title, Src, xAxisValue and FinishCount, and MinOrMax derives MaxValue from ACount. GetA then
 * joins Title, xAxisValue and FinishCount into A, so it must run after JsonAgrCustomerData. All of
 * these fields are rebuilt on the first load and again whenever the rd1 choice changes, because a
 * page instance keeps no field values between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using Mis.Lib;
using Mis.DAL;
using Mis.DBUtility;

namespace Mis.Web.ReportMade
{
    public partial class DataComparison : System.Web.UI.Page
    {
        /// <summary>
        /// Title appears three times in A, as the chart title, the subtitle and the y-axis title.
        /// It is pasted inside single quotes, so it must contain no quote.
        /// </summary>
        private string Title = string.Empty;
        /// <summary>
        /// 拼接条件语句结构
        /// </summary>
        private string filter = string.Empty;
        /// <summary>
        /// A, MaxValue, Src, FinishCount and xAxisValue hold script text or a script path. They are
        /// protected so the page's markup can read them.
        /// </summary>
        protected string A = string.Empty;
        protected string MaxValue = string.Empty;
        /// <summary>
        /// 加载样式的源
        /// </summary>
        protected string Src = string.Empty;
        /// <summary>
        /// 完成总数
        /// </summary>
        protected string FinishCount;
        /// <summary>
        /// A账号数量
        /// </summary>
        private string ACount;
        /// <summary>
        /// X轴信息
        /// </summary>
        protected string xAxisValue;
        #region 加载事件
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this block because rd1_SelectedIndexChanged rebuilds the same fields.
            if (!IsPostBack)
            {
                JsonAgrCustomerData(filter);
                MinOrMax();
                GetA();
            }
        }
        #endregion
        #region 样式
        /// <summary>
        /// 样式
        /// </summary>
        /// <returns></returns>
        protected string GetA()
        {
            string setcolors = "";
            if (rd1.SelectedValue == "3")
            {
                setcolors = " colors: [\r\n                        '#0099CC' //蓝色：修改柱子的颜色（或者修改饼状图，线形图的颜色）\r\n                       \r\n                    ],\t";
            }
            else
            {
                setcolors = " colors: [\r\n                        'red' //修改柱子的颜色（或者修改饼状图，线形图的颜色）\r\n                       \r\n                    ],\t";
            }
            // A draws a line chart into the 'container' element, uses xAxisValue as the categories
            // and appends FinishCount as the series. It starts at chart: and ends with '});', so
            // it completes a call whose opening sits outside this string. The tooltip shows the
            // series name, the year and the value.
            A = "chart: {\r\n\t\t\t\t\t\trenderTo: 'container',\r\n\t\t\t\t\t\tdefaultSeriesType: 'line',\r\n\t\t\t\t\t\tmarginRight: 130,\r\n\t\t\t\t\t\tmarginBottom: 25\r\n\t\t\t\t\t},\r\n\t\t\t\t\ttitle: {\r\n\t\t\t\t\t\ttext: '" + Title + "',\r\n                        x: -20\r\n\t\t\t\t\t\r\n\t\t\t\t\t},\r\n\t\t\t\t\tsubtitle: {\r\n\t\t\t\t\t\ttext: '" + Title + "',\r\n\t\t\t\t\t\tx: -20\r\n\t\t\t\t\t},\r\n\t\t\t\t\txAxis: {\r\n\t\t\t\t\t\tcategories:" + this.xAxisValue + "\r\n\t\t\t\t\t},\r\n\t\t\t\t\tyAxis: {\r\n\t\t\t\t\t\ttitle: {\r\n\t\t\t\t\t\t\ttext: '" + Title + "'\r\n\t\t\t\t\t\t},\r\n\t\t\t\t\t\tplotLines: [{\r\n\t\t\t\t\t\t\tvalue: 0,\r\n\t\t\t\t\t\t\twidth: 1,\r\n\t\t\t\t\t\t\tcolor: '#808080'\r\n\t\t\t\t\t\t}]\r\n\t\t\t\t\t},\r\n\t\t\t\t\ttooltip: {\r\n\t\t\t\t\t\tformatter: function() {\r\n\t\t\t\t                return '<b>'+ this.series.name +'</b><br/>'+\r\n\t\t\t\t\t\t\t\tthis.x +': '+ this.y +'个';\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t},\r\n\t\t\t\t\tlegend: {\r\n\t\t\t\t\t\tlayout: 'vertical',\r\n\t\t\t\t\t\talign: 'right',\r\n\t\t\t\t\t\tverticalAlign: 'top',\r\n\t\t\t\t\t\tx: -10,\r\n\t\t\t\t\t\ty: 100,\r\n\t\t\t\t\t\tborderWidth: 0\r\n\t\t\t\t\t},\r\n\t\t\t\t\t" + FinishCount + "\r\n\t\t\t\t});";
            return A;
        }
        #endregion
        #region 解析JSON
        /// <summary>
        /// 解析JSON
        /// </summary>
        /// <param name="filter"></param>
        protected void JsonAgrCustomerData(string filter)
        {
            string sql = "";
            // Only the Src field set by this call is used; the returned path is ignored.
            GetStyleSrc(rd1.SelectedValue);
            Title = "年度总数、数量变化曲线";
                 // The inner query counts en_info rows per data_map entry with data_type 2001 to
                 // 2004, per archive_date. It takes the year from the first four characters of the
                 // style-20 text (yyyy-mm-dd hh:mi:ss), and turns each count into a percentage of
                 // all rows in those four types, rounded to one decimal. The outer query joins
                 // data_type back to data_map, so rows are summed per group name (单位类别) and year
                 // (年份) into 总数量 and 总百分比.
                 sql = string.Format(@"select distinct D.data_name AS 单位类别,t.年份, sum(cast(t.数量 as float)) as '总数量' ,sum(cast(t.百分比 as float)) as '总百分比' from 
(SELECT  b.data_name AS 单位类别, b.data_type as 'data_type', COUNT(b.data_code) AS 数量,substring((convert(varchar(50),a.archive_date,20)),1,4) as '年份',
                 CAST(CAST(CAST(COUNT(a.en_type_id) * 100 AS decimal(10, 2)) / CAST
                    ((SELECT   COUNT(ai.en_type_id) AS Expr1
                      FROM      en_info AS ai INNER JOIN
                                      data_map AS dm ON ai.en_type_id = dm.data_code
                      WHERE   (dm.data_type = 2001) OR
                                      (dm.data_type = 2002) OR
                                      (dm.data_type = 2003) OR
                                      (dm.data_type = 2004)) AS decimal(10, 2)) AS decimal(10, 1)) AS varchar(50)) AS '百分比'
FROM   en_info AS a INNER JOIN
                data_map AS b ON a.en_type_id = b.data_code
WHERE   (b.data_type = 2001) OR
                (b.data_type = 2002) OR
                (b.data_type = 2003) OR
                (b.data_type = 2004)
GROUP BY b.data_type,b.data_name,a.archive_date
) as t inner join dbo.data_map as D on t.data_type=D.data_code group by D.data_name,t.年份 order by 总数量 asc 
", filter);
                 DataSet ds = SqlServerHelper.Query(sql);

                 // Years come from every en_info row, not just the four types, and the query has
                 // no ORDER BY. The same query runs again for ds1, so the series points line up
                 // with these categories only while both runs return the years in the same order.
                 string sql1 = "SELECT DISTINCT YEAR(archive_date) AS '年份1' FROM en_info GROUP BY archive_date";
                 DataSet dataSource = SqlServerHelper.Query(sql1);
                 // This builds a JavaScript array of quoted years: two year rows give ['y1','y2'],
                 // and no rows give [].
                 xAxisValue = "[";
                 if (dataSource != null && dataSource.Tables.Count > 0 && dataSource.Tables[0] != null)
                 {
                     //拼接行
                     for (int i = 0; i < dataSource.Tables[0].Rows.Count; i++)
                     {
                         string year = dataSource.Tables[0].Rows[i]["年份1"].ToString();
                         if (i == 0)
                         {
                             xAxisValue = xAxisValue + "'" + year + "'";
                         }
                         else
                         {
                             xAxisValue = xAxisValue + ",'" + year + "'";
                         }
                     }
                 }
                 xAxisValue += "]";
                 //图例
                 DataSet ds1 = SqlServerHelper.Query(sql1);
                 // These names must equal data_map.data_name values exactly, because they filter
                 // ds. Their order fixes the order of the series.
                 string[] categories = { "种养殖", "餐饮消费", "食品生产", "食品流通" };
                 string name1 = "name:'" + categories[0] + "'," ;
                 string name2 = "name:'" + categories[1] + "'," ;
                 string name3 = "name:'" + categories[2] + "',";
                 string name4 = "name:'" + categories[3] + "',";
                 string data1 = "";
                 string data2 = "";
                 string data3 = "";
                 string data4 = "";
                 foreach (DataRow drs1 in ds1.Tables[0].Rows)
                 {
                     string year = drs1["年份1"].ToString();
                     for (int i = 0; i < categories.Length; i++)
                     {
                         // Both sides of the comparison are four-digit year strings: 年份 comes from
                         // the substring in the query, and year from YEAR(...).ToString(). A year
                         // and category pair with no row adds a 0, so each series gets exactly one
                         // point per year row in ds1.
                         int matchCount = ds.Tables[0].Select("年份='" + year + "' and 单位类别='" + categories[i] + "'").Length;
                         if (matchCount > 0)
                         {
                             // Only the first matching row is read; the outer GROUP BY gives one
                             // row per name and year.
                             string total = ds.Tables[0].Select("年份='" + year + "' and 单位类别='" + categories[i] + "'")[0]["总数量"].ToString();
                             switch (i)
                             {
                                 case 0:
                                     data1 = data1 + "," + total;
                                     break;
                                 case 1:
                                     data2 = data2 + "," + total;
                                     break;
                                 case 2:
                                     data3 = data3 + "," + total;
                                     break;
                                 case 3:
                                     data4 = data4 + "," + total;
                                     break;
                                 default:
                                     break;
                             }
                         }
                         else
                         {
                             switch (i)
                             {
                                 case 0:
                                     data1 = data1 + ",0";
                                     break;
                                 case 1:
                                     data2 = data2 + ",0";
                                     break;
                                 case 2:
                                     data3 = data3 + ",0";
                                     break;
                                 case 3:
                                     data4 = data4 + ",0";
                                     break;
                                 default:
                                     break;
                             }
                         }
                       
                     }
                 }
                 // This strips the leading comma, for example ",3,0,5" becomes "3,0,5". With no
                 // years the string stays empty.
                 data1 = data1.TrimStart(',');
                 data2 = data2.TrimStart(',');
                 data3 = data3.TrimStart(',');
                 data4 = data4.TrimStart(',');
        // For example: series: [{name:'种养殖',data:[3,0]},{name:'餐饮消费',data:[1,2]},...], one entry
        // per category in categories order.
        FinishCount = "series: [{"+ name1 + "data:[" + data1 + "]},{" + name2 + "data:[" + data2
            + "]},{" + name3 + "data:[" + data3 + "]},{" + name4 + "data:[" + data4 + "]}]";
        }
        #endregion
        /// <summary>
        /// The fraction is dropped by cutting ACount at the first '.', then 100 is added for the
        /// axis maximum: '123.7' becomes 123 and then 'min:0,max:223'. A null ACount converts to 0
        /// and gives 'min:0,max:100'. An empty or non-numeric ACount makes Convert.ToInt32 throw.
        /// </summary>
        protected string MinOrMax()
        {
            string min = "0";
            if (!string.IsNullOrEmpty(ACount))
            {
                if (ACount.Contains("."))
                {
                    ACount = ACount.Substring(0, ACount.IndexOf("."));
                }
            }
            int max = Convert.ToInt32(ACount);
            max += 100;
            string maxA = max.ToString();
            if (min == maxA)
            {
                MaxValue = "min:" + 0 + ",max:" + maxA;
            }
            else
            {
                MaxValue = "min:" + min + ",max:" + maxA;
            }
            return MaxValue;
        }
        #region 加载样式
        /// <summary>
        /// 加载样式
        /// </summary>
        /// <param name="RdValue"></param>
        /// <returns></returns>
        private string GetStyleSrc(string RdValue)
        {
            if (RdValue == "1")
            {
                Src = "js/Highcharts-2.1.4/themes/dark-blue.js";
            }
            if (RdValue == "2")
            {
                Src = "js/Highcharts-2.1.4/themes/gray.js";
            }
            if (RdValue == "3")
            {
                Src = "js/Highcharts-2.1.4/themes/grid.js";
            }
            if (RdValue == "4")
            {
                Src = "js/Highcharts-2.1.4/themes/dark-green.js";
            }
            return Src;
        } 
        #endregion
        /// <summary>
        /// This reruns the whole build in the same order as the first load, because the fields set
        /// on the earlier request were lost with that page instance.
        /// </summary>
        protected void rd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            JsonAgrCustomerData(filter);
            MinOrMax();
            GetA();
        }
    }
    
}

/*
 * Builds a yearly accident-category chart. On first load it fills the year list with the distinct
 * years in accident_info; then each request that draws the chart runs one grouped query for the
 * chosen year and turns the rows into JavaScript array text for a column, line or pie chart.
 * JsonAgrCustomerData fills the shared fields (Title, FinishCount, xAxisValue, PiedataValue,
 * ACount, Src), MinOrMax turns ACount into the y-axis range, and GetA splices them all into one
 * chart-options string in A, so the three must run in that order. The first load and the handlers
 * for the chart type, the style and the query button all repeat that sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mis.BLL;
using System.Web.Script.Serialization;
using System.Collections;
using Mis.DBUtility;
using System.Data;
using System.Data.SqlClient;
using Mis.Lib;

namespace Mis.Web.ReportMade
{
    public partial class Niandushiguleibiefenxitu : System.Web.UI.Page
    {
        /// <summary>
        /// Chart title built from the selected year; used in the title, axis title and series name
        /// of every chart variant.
        /// </summary>
        private string Title = string.Empty;
        /// <summary>
        /// Year clause text set by GetFilter; JsonAgrCustomerData replaces its parameter with
        /// GetFilter's result before use.
        /// </summary>
        private string filter = string.Empty;
        /// <summary>
        /// Chart options text produced by GetA; it stays empty when the chart type list holds a
        /// value other than 1, 2 or 4.
        /// </summary>
        protected string A = string.Empty;
        /// <summary>
        /// JavaScript array literal of per-category counts in query order, e.g. "[12,7,3]", used as
        /// series data by the column and line charts.
        /// </summary>
        protected string FinishCount;
        /// <summary>
        /// Count from the first result row, which is the largest because the query sorts by count
        /// descending; MinOrMax derives the y-axis maximum from it.
        /// </summary>
        private string ACount;
        /// <summary>
        /// JavaScript array of quoted category names, e.g. "['A','B']", aligned index by index with
        /// FinishCount.
        /// </summary>
        protected string xAxisValue;
        /// <summary>
        /// Y-axis range text such as "min:0,max:15", spliced into the column chart only.
        /// </summary>
        protected string MaxValue = string.Empty;
        /// <summary>
        /// Nested array of [name, percent] pairs for the pie chart, e.g. "[['A',30.0],['B',17.5]]".
        /// </summary>
        protected string PiedataValue = string.Empty;
        /// <summary>
        /// Highcharts theme script path chosen by GetStyleSrc; it is protected so the page markup
        /// can read it.
        /// </summary>
        protected string  Src= string.Empty;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request; postbacks go through the event handlers, which
            // rebuild the chart without rebinding the year list.
            if (!IsPostBack)
            {
                // The year list is bound first so that drpYear.SelectedValue already holds the
                // newest year when the query runs.
                bindDrp();
                JsonAgrCustomerData(filter);//这是全部的
                MinOrMax();//最小与最大
                // The return value is discarded; the result is read from field A.
                GetA();
            }
        }

      
        /// <summary>
        /// Picks a colour entry from the style list, blue for value 3 and pale yellow for every
        /// other value, then builds the options text for the selected chart type: 1 column, 2 pie,
        /// 4 line. It reads Title, xAxisValue, MaxValue, FinishCount and PiedataValue as they
        /// stand, so JsonAgrCustomerData and MinOrMax must have run first in the same request.
        /// </summary>
        protected string GetA()
        {
      
          
            String Color = "";
            if (rd1.SelectedValue == "3")
            {
                Color = " colors: [\r\n                        '#0099CC' //蓝色：修改柱子的颜色（或者修改饼状图，线形图的颜色）\r\n                       \r\n                    ],\t";
            }
            else
            {
                Color = " colors: [\r\n                        '#ffffcc'//'#00FFFF' //黄色 修改柱子的颜色（或者修改饼状图，线形图的颜色）\r\n                       \r\n                    ],\t";
            }
            //动态输出图形
            #region
             if (drpXZ.SelectedValue == "1")
            {

                #region 柱子图
                // Column chart: the colour entry and the y-axis range from MinOrMax are used only
                // here. The tooltip formatter stores the hovered category in the global x, and the
                // point click handler navigates to ../Default.aspx with that x in the query
                // string.
                A = "chart: {\r\n\t\t\t\t\t\trenderTo: 'container',\r\n\t\t\t\t\t\tdefaultSeriesType: 'column',                  \r\n\t\t\t\t\t\tmargin: [ 50, 50, 100, 80]\r\n\t\t\t\t\t},\r\n                   " + Color + "\t\r\n\t\t\t\t\ttitle: {\r\n\t\t\t\t\t\ttext: '<B>"+Title+"</B>'\t\t\t\r\n\t\t\t\t\t},\r\n\t\t\t\t\tsubtitle: {\r\n\t\t\t\t\t\ttext:'' \r\n\t\t\t\t\t},\r\n\t\t\t\t\txAxis: {\r\n\t\t\t\t\t\tcategories:" + xAxisValue + ",\r\n\t\t\t\t\t\ttickPixelInterval:10,\r\n\t\t\t\t\t\tlabels: \r\n\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\tstyle: {font: 'normal 13px 宋体'}                   \r\n\t\t\t\t\t\t}\t\r\n\t\t\t\t\t},\r\n\t\t\t\t\tyAxis: {\r\n\t\t\t\t\t\t" + MaxValue + @",
						title: {
							text: '" + Title + "'\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t},\t\t\t\t\t\r\n\t\t\t\t\ttooltip: {                   \r\n\t\t\t\t\t\tformatter: function() {\r\n\t\t\t\t\t\t    x=this.x; \r\n\t\t\t\t\t\t\treturn ''+\r\n\t\t\t\t\t\t\t\tthis.x +': '+ this.y +' 个';\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t},\r\n\t\t\t\t\tlegend: {\r\n\t\t\t\t\t\tlayout: 'vertical',\r\n\t\t\t\t\t\tbackgroundColor: '#FFFFFF',\r\n\t\t\t\t\t\talign: 'left',\r\n\t\t\t\t\t\tverticalAlign: 'top',\r\n\t\t\t\t\t\tx: 900,\r\n\t\t\t\t\t\ty: 30,\r\n\t\t\t\t\t\tfloating: true,\r\n\t\t\t\t\t\tshadow: true\r\n\t\t\t\t\t},\r\n\t\t\t\t\tplotOptions: {\r\n      \t\t\t\t\t    series: {" + @"
							lineWidth: 1,
                            pointWidth:30 ,//控制柱子的宽度(如果数据少柱子的宽度会变大)
							point: {
								events: {
									'click': function() {								                                		
window.location.href='../Default.aspx?x='+x+'';
									}
								}
							}
						},
						column: {
							pointPadding: 0.2,
							borderWidth: 0
						}
					},
                                                        
				        series: [{
						name: '" + Title + @"',
						data: " + FinishCount + @",
                            
						dataLabels: {
						    enabled: true
						}                  
					}
            //下面是多加一条柱子
//                 ,
//                {name: '" + Title + @"',
//						data: " + FinishCount + @"}
]
				});";
                            #endregion

                    ////饼状图
                }
                else if (drpXZ.SelectedValue == "2")
                {

                    #region 饼状图
                    // Pie chart: data comes from PiedataValue, and the tooltip shows each slice's
                    // percentage; as in the column chart, the tooltip saves the slice name in x
                    // for the click handler's link.
                    A = "chart: {\r\n\t\t\t\t\t\trenderTo: 'container',\r\n\t\t\t\t\t\tplotBackgroundColor: null,\r\n\t\t\t\t\t\tplotBorderWidth: null,\r\n\t\t\t\t\t\tplotShadow: false\r\n\t\t\t\t\t},\r\n\t\t\t\t\ttitle: {\r\n\t\t\t\t\t\ttext:'<B>" + Title + "</B>'\r\n\t\t\t\t\t},\r\n\t\t\t\t\ttooltip: {\r\n\t\t\t\t\t\tformatter: function() {\t\r\n                            x=this.point.name;\t\t\t\t\t\r\n\t\t\t\t\t\t\treturn '<b>'+ this.point.name +'</b>: '+ this.y +' %';\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t},\r\n\t\t\t\t\tplotOptions: {\r\n\t\t\t\t\t\tpie: {\r\n\t\t\t\t\t\t\tallowPointSelect: true,\r\n\t\t\t\t\t\t\tcursor: 'pointer',\r\n\t\t\t\t\t\t\tdataLabels: {\r\n\t\t\t\t\t\t\t\tenabled: true\r\n\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t},\r\n\t\t\t\t\t\t\tshowInLegend: true\r\n\t\t\t\t\t\t},\r\n\t\t\t\t\t\tseries: {\r\n\t\t\t\t\t\t\tlineWidth: 1,\r\n\t\t\t\t\t\t\tpoint: {\r\n\t\t\t\t\t\t\t\tevents: {\r\n\t\t\t\t\t\t\t\t\t'click': function() {\t\t\t\t\t\t  \r\nwindow.location.href='../Default.aspx?x='+x+'';\r\n\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t\r\n\t\t\t\t\t},\r\n\t\t\t\t\tlegend: {\r\n\t\t\t\t\t\tlayout: 'vertical',\r\n\t\t\t\t\t\talign: 'right',\r\n\t\t\t\t\t\tverticalAlign: 'top',\r\n\t\t\t\t\t\tx: -10,\r\n\t\t\t\t\t\ty: 200,\r\n\t\t\t\t\tborderWidth: 1\r\n\t\t\t\t\t},\r\n\t\t\t\t    series: [{\r\n\t\t\t\t\t\ttype: 'pie',\r\n\t\t\t\t\t\tname: '" + Title + @"',
						data:" + PiedataValue + @"
						
					}]
				});";
                    #endregion

                }
                else if (drpXZ.SelectedValue == "4")
                {
                    #region 全局- 折线图
                    // Line chart: reuses the category and count arrays of the column chart,
                    // without the y-axis range.
                    A = "chart: {\r\n\t\t\t\t\t\trenderTo: 'container',\r\n\t\t\t\t\t\tdefaultSeriesType: 'line',\r\n\t\t\t\t\t\tmarginRight: 130,\r\n\t\t\t\t\t\tmarginBottom: 25\r\n\t\t\t\t\t},\r\n\t\t\t\t\ttitle: {\r\n\t\t\t\t\t\ttext: '" + Title + "',\r\n                        x: -20\r\n\t\t\t\t\t\t\r\n\t\t\t\t\t},\r\n\t\t\t\t\tsubtitle: {\r\n\t\t\t\t\t\ttext: '" + Title + "',\r\n\t\t\t\t\t\tx: -20\r\n\t\t\t\t\t},\r\n\t\t\t\t\txAxis: {\r\n\t\t\t\t\t\tcategories:" + xAxisValue + "\r\n\t\t\t\t\t},\r\n\t\t\t\t\tyAxis: {\r\n\t\t\t\t\t\ttitle: {\r\n\t\t\t\t\t\t\ttext: '" + Title + "'\r\n\t\t\t\t\t\t},\r\n\t\t\t\t\t\tplotLines: [{\r\n\t\t\t\t\t\t\tvalue: 0,\r\n\t\t\t\t\t\t\twidth: 1,\r\n\t\t\t\t\t\t\tcolor: '#808080'\r\n\t\t\t\t\t\t}]\r\n\t\t\t\t\t},\r\n\t\t\t\t\ttooltip: {\r\n\t\t\t\t\t\tformatter: function() {\r\n\t\t\t\t                return '<b>'+ this.series.name +'</b><br/>'+\r\n\t\t\t\t\t\t\t\tthis.x +': '+ this.y +'°C';\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t},\r\n\t\t\t\t\tlegend: {\r\n\t\t\t\t\t\tlayout: 'vertical',\r\n\t\t\t\t\t\talign: 'right',\r\n\t\t\t\t\t\tverticalAlign: 'top',\r\n\t\t\t\t\t\tx: -10,\r\n\t\t\t\t\t\ty: 100,\r\n\t\t\t\t\t\tborderWidth: 0\r\n\t\t\t\t\t},\r\n\t\t\t\t\tseries: [{\r\n\t\t\t\t\t\tname: '" + Title + "',\r\n\t\t\t\t\t\tdata: " + FinishCount + @"
					}]
				});";
                    #endregion
                    
                }
            #endregion
            return A;
        }

        /// <summary>
        /// json主体数据
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        protected void JsonAgrCustomerData(string filter)
        {

            string strSql = "";
            // The incoming parameter is replaced at once by GetFilter's result.
            filter = GetFilter();
            // Sets Src for the chosen style before the chart is built.
            GetStyleSrc(rd1.SelectedValue);

            #region 事故类别
            // Title is set before the query, so it is ready for GetA whether or not rows come
            // back.
            Title = drpYear.SelectedValue + "年度事故类别分析图";
            // The percentage is one category's count times 100, divided by the count of all type-3
            // accidents in the chosen year, then rounded to one decimal. For example, 5 of 40 gives
            // "12.5". The result is returned as text for the pie data.
            strSql = string.Format(@"SELECT distinct b.data_name AS 类别, COUNT(a.accident_id) AS 数量, CAST(CAST(CAST(COUNT(a.accident_type) * 100 AS decimal(10, 2)) 
                / CAST
                    ((SELECT   COUNT(ai.accident_id) AS Expr1
                      FROM      accident_info AS ai INNER JOIN
                                      data_map AS dm ON ai.accident_type = dm.data_code
                      WHERE   (dm.data_type = 3) AND (SUBSTRING(CONVERT(varchar(50), ai.occur_time, 20), 1, 4) = '" + GetSafeYear() + @"')) AS decimal(10, 2)) AS decimal(10, 1)) AS varchar(50)) AS '百分比'
                    FROM      accident_info AS a INNER JOIN
                                    data_map AS b ON a.accident_type = b.data_code
                    WHERE   (b.data_type = 3) and (SUBSTRING(CONVERT(varchar(50),  occur_time, 20), 1, 4) = '" + GetSafeYear() + "')GROUP BY b.data_name ORDER BY 数量 DESC", filter);
            #endregion
            // Each result row is one category, with 类别 (name), 数量 (count) and 百分比 (percent text),
            // ordered with the largest count first.
            DataSet ds = SqlServerHelper.Query(strSql);

            //柱状图
            FinishCount = "[";

            xAxisValue = "[";
            // If the query returns no rows, FinishCount and xAxisValue close as "[]" and ACount
            // stays unset, which MinOrMax treats as a count of 0.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
            {

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Reads row 0 rather than row i, so it holds the largest count, since rows are
                    // sorted by count descending.
                    ACount =Convert.ToString(ds.Tables[0].Rows[0]["数量"]);
                    string strCount = ds.Tables[0].Rows[i]["数量"].ToString();
                    // The first item gets no leading comma and later ones are prefixed with one,
                    // so rows with counts 12, 7 and 3 give "[12,7,3]" after the closing bracket.
                    if (i == 0)
                    {
                        FinishCount += strCount;
                    }
                    else
                    {
                        FinishCount = FinishCount + "," + strCount;
                    }

                    string strCategory = ds.Tables[0].Rows[i]["类别"].ToString();
                    if (i == 0)
                    {
                        // Names are wrapped in single quotes to form JavaScript string literals.
                        xAxisValue = xAxisValue + "'" + strCategory + "'";
                    }
                    else
                    {
                        xAxisValue = xAxisValue + ",'" + strCategory + "'";
                    }
                }
            }

            FinishCount += "]";
            xAxisValue += "]";

            //饼状图
            string PiedataValue_p = "[";
            string PiedataValue_h = "[";

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // The first pair is built alone and then prefixed with the opening "[" from
                // PiedataValue_h; rows A 30.0 and B 17.5 give "[['A',30.0]", then
                // "[['A',30.0],['B',17.5]", and the final "]" closes it.
                if (i == 0)
                {
                    PiedataValue_p = "['" + ds.Tables[0].Rows[i]["类别"].ToString().Trim() + "'," + ds.Tables[0].Rows[i]["百分比"].ToString() + "]";

                    PiedataValue_p = PiedataValue_h + PiedataValue_p;
                }
                else
                {
                    PiedataValue_p = PiedataValue_p + ",['" + ds.Tables[0].Rows[i]["类别"].ToString().Trim() + "'," + ds.Tables[0].Rows[i]["百分比"].ToString() + "]";

                }
            }
            // With zero rows PiedataValue_p is still "[", so the result is "[]".
            PiedataValue = PiedataValue_p + "]";
        }

        /// <summary>
        /// Sets the column chart's y-axis range from 0 to the largest count plus 3. ACount is cut
        /// at its first dot, so "12.00" becomes "12"; an unset ACount converts to 0, giving
        /// "min:0,max:3", while a count of 12 yields "min:0,max:15".
        /// </summary>
        protected string MinOrMax()
        {
             
            string MinValue = "0";
            if (!string.IsNullOrEmpty(ACount))//是否为空值
            {
                if (ACount.Contains("."))//判断是否含有小数点(或其他字符)
                {
                    ACount = ACount.Substring(0, ACount.IndexOf("."));//如果有小数点只取整数部分
                }
          
            }

            int MaxCount = 0 ;
            MaxCount = Convert.ToInt32(ACount);
            MaxCount=  MaxCount + 3;
            string MaxValuech = MaxCount.ToString();
            
            //柱子的y轴最大值在最小值基础上增加3（为了使柱子的头部更美观一些）
            if (MinValue == MaxValuech)
            {
                MaxValue = "min:" + 0+ ",max:" + MaxValuech;
            }
            else
            {
                MaxValue = "min:" + MinValue+ ",max:" + MaxValuech;
            }
            return MaxValue;
        }


        /// <summary>
        /// Rebuilds the chart when the chart type changes, in the same order as the first load.
        /// </summary>
        protected void drpXZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            JsonAgrCustomerData(filter);//这是全部的
            MinOrMax();//最小与最大
            GetA();
           
        }
        /// <summary>
        /// When a year is selected, stores in the filter field a clause that compares the first
        /// four characters of occur_time with the year from GetSafeYear; otherwise the field keeps
        /// its previous value.
        /// </summary>
        private string GetFilter()
        {

            if (!string.IsNullOrEmpty(drpYear.SelectedValue))   //年份
            {

                filter = " and substring((convert(varchar(50),occur_time,20)),1,4)='" + GetSafeYear() + "'";
            }
            return filter;

        }

        /// <summary>
        /// Returns the selected year printed again from its parsed integer, so only a number's
        /// digits reach the SQL text; a value that does not parse gives an empty string.
        /// </summary>
        private string GetSafeYear()
        {
            int year;
            return int.TryParse(drpYear.SelectedValue, out year) ? year.ToString() : string.Empty;
        }

       
        /// <summary>
        /// Fills the year list with every distinct year in accident_info, newest first, so after
        /// binding, the first item, the latest year, is the one selected.
        /// </summary>
        private void bindDrp()
        {
          
            #region 绑定年的下拉框
            IList<string> result = new List<string>();
            string  strValueColumn = "";
            // CONVERT style 20 formats a date as yyyy-mm-dd hh:mi:ss, so the first four characters
            // are the year.
            string sqlNo = ("select distinct substring((convert(varchar(50),occur_time,20)),1,4) as year from accident_info order by year desc");
            DataSet ds = SqlServerHelper.Query(sqlNo);

              foreach (DataRow dr in ds.Tables[0].Rows){
                         string newcoldate = "";
                                          
                            newcoldate = dr["year"].ToString();
                            result.Add(newcoldate);
                    
                }
                drpYear.DataSource = result;
                // strValueColumn is empty, so each bound string serves as both the text and the value
                // of its item.
                drpYear.DataTextField = strValueColumn;
                drpYear.DataValueField = strValueColumn;
                drpYear.DataBind();
            #endregion


        }
        //查询
        protected void btnSelect_Click(object sender, EventArgs e)
        {
            // Query button: reruns the full build for the currently selected year.
            JsonAgrCustomerData(filter);//这是全部的
            MinOrMax();//最小与最大
            GetA();
        }
        /// <summary>
        /// 根据风格类型，选择css文件;
        /// </summary>
        /// <param name="RdValue"></param>
        /// <returns></returns>
        private string GetStyleSrc(string RdValue)
        {
            // Maps style values 1 to 4 to a Highcharts theme script; any other value leaves Src as
            // it was.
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
        protected void rd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A style change affects both the theme script, set through JsonAgrCustomerData, and
            // the column colour in GetA, so the whole chain is rerun.
            JsonAgrCustomerData(filter);
            MinOrMax();//最小与最大
            GetA();
        }

        
    }
}

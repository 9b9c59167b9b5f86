/*
 * Builds a column chart of en_info records per category for the year picked in drpYear.
 * JsonAgrCustomerData runs the grouped query, turns its rows into JavaScript array text for
 * categories and counts, and tracks the largest count. MinOrMax turns that maximum into the y-axis
 * range, and GetA writes all of it, plus colors chosen by rd1, into the options string A. State
 * passes only through page fields, so the three must run in that order. Each request, including
 * postbacks from btnSelect and rd1, repeats the sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mis.DBUtility;
using Mis.BLL;
using Mis.DAL;
using Mis.Model;

namespace Mis.Web.ReportMade
{
    public partial class LawReport : System.Web.UI.Page
    {
        /// <summary>
        /// Chart title, set per year in JsonAgrCustomerData and placed by GetA inside single-quoted
        /// JavaScript strings.
        /// </summary>
        private string Title = string.Empty;
        private string filter = string.Empty;
        /// <summary>
        /// Chart options text produced by GetA.
        /// </summary>
        protected string A = string.Empty;
        /// <summary>
        /// Y-axis bounds in the form min:0,max:N, produced by MinOrMax.
        /// </summary>
        protected string MaxValue = string.Empty;
        /// <summary>
        /// Theme script path chosen by GetStyleSrc. It stays empty for rd1 values outside 1–4.
        /// </summary>
        protected string Src = string.Empty;
        /// <summary>
        /// 完成数量
        /// </summary>
        protected string FinishCount;
        /// <summary>
        /// 数量
        /// </summary>
        private string ACount;

        /// <summary>
        /// 横坐标行业类别
        /// </summary>
        protected string xAxisValue;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The year list is filled first because the query reads drpYear.SelectedValue.
                bindDrp();
                JsonAgrCustomerData(filter);
                MinOrMax();
                GetA();
            }
        }
        /// <summary>
        /// Assembles the options as one string from Title, xAxisValue, MaxValue and FinishCount, so
        /// it must run after JsonAgrCustomerData and MinOrMax. An rd1 value of 3 selects one column
        /// color and any other value selects a different one.
        /// </summary>
        protected string GetA()
        {
            string setcolors = "";

            if (rd1.SelectedValue == "3")
            {
                setcolors=" colors: [\r\n                        '#0099CC' //蓝色：修改柱子的颜色（或者修改饼状图，线形图的颜色）\r\n                       \r\n                    ],	";

            }
            else 
            {
                setcolors=" colors: [\r\n                        '#ffffcc' //修改柱子的颜色（或者修改饼状图，线形图的颜色）\r\n                       \r\n                    ],	";
            }
           
            // The tooltip formatter stores the hovered category in a global x, and the point click
            // handler navigates to ../Default.aspx with that x, so the link carries the category
            // last shown in a tooltip.
            A = @"chart: {
						renderTo: 'container',
						defaultSeriesType: 'column',
						margin: [ 50, 50, 100, 80]
					},
                   " + setcolors + @"	
					title: {
						text: '<B>" + Title + @"</B>'			
					},
					subtitle: {
						text:'' 
					},
					xAxis: {
						categories:"+xAxisValue+@",
						tickPixelInterval:10,
						labels: 
						{								
						style: {font: 'normal 13px 宋体'}
						}	
					},
					yAxis: {
						" + MaxValue + @",
						title: {
							text: '" + Title + @"'
						}
					},					
					tooltip: {
						formatter: function() {
						    x=this.x; 
							return ''+
								this.x +': '+ this.y +' 个';
								
								
						}
					},
					legend: {
						layout: 'vertical',//控制图标
						backgroundColor: '#0099CC',//图标的背景色
						align: 'left',
						verticalAlign: 'top',
						x: 100,
						y: 30,
						floating: true,
						shadow: true
					},
					plotOptions: {
					    series: {
							lineWidth: 1,
                            pointWidth:30,//控制柱子的大小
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
						dataLabels: { enabled: true	}
					}]
				});";
            return A;
        }

        /// <summary>
        /// Counts en_info records archived in the selected year, grouped under the data_map rows
        /// with data_type 2 that match the first four characters of each record's en_type_id.
        /// </summary>
        protected void JsonAgrCustomerData(string filter)
        {
            //获取过滤的条件
            filter = GetFilter();
            GetStyleSrc(rd1.SelectedValue);
            Title = drpYear.SelectedValue+"年度数量分析图";            
            //按自然年度查询登记申请办结的总数量
            string year = (drpYear.SelectedValue ?? string.Empty).Replace("'", "''");
            // Example: en_type_id 10010203 gives the prefix '1001', and if data_map has code 1001
            // with data_type 2, the record counts toward that row's name. Style 20 formats
            // archive_date as yyyy-mm-dd hh:mi:ss, so its first four characters are the year. The
            // inner join on data_map_2 also requires en_type_id itself to be a data_map code.
            string strSql = string.Format(@"SELECT data_map.data_name AS 
                        单位类别, COUNT(*) AS 总数量
FROM      data_map INNER JOIN
                        (SELECT   SUBSTRING(CONVERT(varchar, en_info.en_type_id), 1, 4) AS a, en_info.en_id
                         FROM      en_info INNER JOIN
                                         data_map AS data_map_2 ON en_info.en_type_id = data_map_2.data_code
                         WHERE   (SUBSTRING(CONVERT(varchar, en_info.en_type_id), 1, 4) IN
                                             (SELECT   CONVERT(varchar, data_code)
                                              FROM      data_map AS data_map_1
                                              WHERE   (data_type = 2))) AND (SUBSTRING(CONVERT(varchar(50), en_info.archive_date, 20), 1, 4) = '" + year + @"')) AS t ON CONVERT(varchar, data_map.data_code) = t.a GROUP BY data_map.data_name", filter);
            
            DataSet lDs = SqlServerHelper.Query(strSql);
            //设置需要输出的图列中含有的数值类型
            FinishCount = "[";
            xAxisValue = "[";
            // With no rows both arrays close as [] and ACount stays null.
            if (lDs != null && lDs.Tables.Count > 0 && lDs.Tables[0] != null)
            {
                //FinishCount值
                
                for (int i = 0; i < lDs.Tables[0].Rows.Count; i++)
                {
                    // ACount keeps the largest count as text. Example: rows (A, 5) and (B, 12)
                    // give FinishCount [5,12], xAxisValue ['A','B'] and ACount 12.
                    if (i == 0 || Convert.ToInt32(lDs.Tables[0].Rows[i]["总数量"]) > Convert.ToInt32(ACount))
                        ACount = Convert.ToString(lDs.Tables[0].Rows[i]["总数量"]);
                    string strCount = lDs.Tables[0].Rows[i]["总数量"].ToString();

                    if (i == 0)
                    {
                        FinishCount += strCount;
                    }
                    else
                    {
                        FinishCount += "," + strCount;
                    }
                    string strCategory = lDs.Tables[0].Rows[i]["单位类别"].ToString();

                    if (i == 0)
                    {
                        xAxisValue += "'" + strCategory + "'";
                    }
                    else
                    {
                        xAxisValue += ",'" + strCategory + "'";
                    }
                }
            }
            FinishCount += "]";
            xAxisValue += "]";
            
            string rowsInAmount = "[";
            string data = "[";
            for (int i = 0; i < lDs.Tables[0].Rows.Count; i++)
            {
                if (i == 0)
                {
                    rowsInAmount = "['" + lDs.Tables[0].Rows[i]["单位类别"].ToString().Trim() + "']";
                    rowsInAmount = data + rowsInAmount;
                }
                else
                {
                    rowsInAmount = rowsInAmount + ",['" + lDs.Tables[0].Rows[i]["单位类别"].ToString().Trim() + "']";
                }
            }            
        }
        /// <summary>
        /// 制度动态计算最大值和最小值
        /// </summary>
        protected string MinOrMax()
        {
            string   min = "0";
            // Cuts off any decimal part so that Convert.ToInt32 can parse the text.
            if (!string.IsNullOrEmpty(ACount))
            {
                if (ACount.Contains("."))
                {
                    ACount = ACount.Substring(0, ACount.IndexOf("."));
                }
            }
            // Convert.ToInt32 returns 0 for a null string, so with no rows the range is 0 to 100.
            // The top is padded by 100 above the largest count, so 12 gives min:0,max:112.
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
        /// <summary>
        /// 获取过滤的条件
        /// </summary>
        /// <returns></returns>
        private string GetFilter()
        {
            return filter;
        }

        /// <summary>
        /// 绑定年度下拉框
        /// </summary>
        private void bindDrp()
        {
            IList<string> list = new List<string>();
            string strValueColumn = "";
            // Distinct archive years, newest first, so the first item, which is also the default
            // selection, is the latest year.
            string mysql = @"select distinct substring((convert(varchar(50),archive_date,20)),1,4) as year from en_info order by year desc";
            DataSet ds = SqlServerHelper.Query(mysql);
            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                string columnValue = "";
                columnValue = row["year"].ToString();
                list.Add(columnValue);
            }
            drpYear.DataSource = list;
            // Empty text and value fields make each string item serve as both its text and its
            // value.
            drpYear.DataTextField = strValueColumn;
            drpYear.DataValueField = strValueColumn;
            drpYear.DataBind();
        }

        protected void btnSelect_Click(object sender, EventArgs e)
        {
            // Page fields are rebuilt on each request, so the whole sequence runs again for the
            // newly chosen year.
            JsonAgrCustomerData(filter);
            MinOrMax();
            GetA();
        }

        private string GetStyleSrc(string RdValue)
        {
            // Maps rd1 values 1–4 to theme scripts, and any other value keeps the current Src.
            if (RdValue == "1")
            {
                Src="js/Highcharts-2.1.4/themes/dark-blue.js";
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
            // Same sequence as btnSelect_Click, so the new color and theme apply to freshly
            // computed data.
            JsonAgrCustomerData(filter);
            MinOrMax();
            GetA();
        }
    }
}

/*
 * Renders a yearly pass-rate trend chart. It fills the year list from distinct detect_task years,
 * then builds a Highcharts option string in A from the selected year and chart type, with one
 * series per detection item whose values come from that item's tasks in that year. Src holds the
 * theme script path picked from rd1. Page_Load does this only on the first request; on postback
 * the change handlers of rd1, drp_year and drp_diagram rerun GetStyleSrc and getA, because page
 * fields start empty on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Mis.DBUtility;
using Mis.Lib;

namespace Mis.Web.ReportMade
{
    public partial class FoodSafetyInspectionQualifiedRateTrend : System.Web.UI.Page
    {
        /// <summary>
        /// Chart option text ending with the closing "});"; stays empty when drp_diagram holds a
        /// value other than 1 or 2.
        /// </summary>
        protected string A = string.Empty;
        protected string Src = string.Empty;
        protected string JsonAgrCustomerData = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetStyleSrc();
                // bind_year runs before getA so that drp_year already holds the years, newest
                // first, when getA reads its selected value.
                bind_year();
                getA();
            }
        }


        #region  方法
        /// <summary>
        /// 获取A
        /// </summary>
        /// <returns></returns>
        private string getA()
        {
            JsonAgrCustomerData = getJsonAgrCustomerData();
            if (drp_diagram.SelectedValue == "1")
            {
                // The column and line templates differ only in defaultSeriesType; the title embeds
                // the raw selected year, and the series text from getJsonAgrCustomerData is
                // spliced in last.
                A = @"chart: {
                renderTo: 'container',
                defaultSeriesType: 'column'
            },
            title: {
                text: '"+drp_year.SelectedValue+@"年食品安全检验检测趋合格率变化趋势'
            },
            
            xAxis: {
                categories: [
            '1月',
            '2月',
            '3月',
            '4月',
            '5月',
            '6月',
            '7月',
            '8月',
            '9月',
            '10月',
            '11月',
            '12月'
         ]
            },
            yAxis: {
                min: 0,max:125,
                title: {
                    text: '合格率 (%)'
                }
            },
            legend: {
                layout: 'vertical',
                backgroundColor: Highcharts.theme.legendBackgroundColor || '#FFFFFF',
                align: 'left',
                verticalAlign: 'top',
                x: 100,
                y: 70,
                floating: true,
                shadow: true
            },
            tooltip: {
                formatter: function () {
                    return '' +
               this.x + ': ' + this.y + ' %';
                }
            },
            plotOptions: {
                column: {
                    pointPadding: 0.2,
                    borderWidth: 0
                }
            },
            "+JsonAgrCustomerData+@"
        });


    ";
            }
            else if (drp_diagram.SelectedValue == "2")
            {
                A = @"chart: {
                renderTo: 'container',
                defaultSeriesType: 'line'
            },
            title: {
                text: '"+drp_year.SelectedValue+@"年食品安全检验检测趋合格率变化趋势'
            },
            
            xAxis: {
                categories: [
            '1月',
            '2月',
            '3月',
            '4月',
            '5月',
            '6月',
            '7月',
            '8月',
            '9月',
            '10月',
            '11月',
            '12月'
         ]
            },
            yAxis: {
                min: 0,max:125,
                title: {
                    text: '合格率 (%)'
                }
            },
            legend: {
                layout: 'vertical',
                backgroundColor: Highcharts.theme.legendBackgroundColor || '#FFFFFF',
                align: 'left',
                verticalAlign: 'top',
                x: 100,
                y: 70,
                floating: true,
                shadow: true
            },
            tooltip: {
                formatter: function () {
                    return '' +
               this.x + ': ' + this.y + ' %';
                }
            },
            plotOptions: {
                column: {
                    pointPadding: 0.2,
                    borderWidth: 0
                }
            },
            "+JsonAgrCustomerData+@"
        });


    ";
            }
            return A;
        }
        /// <summary>
        /// 获取json
        /// </summary>
        /// <returns></returns>
        protected string getJsonAgrCustomerData()
        {
            DataSet ds = getitemname();
            StringBuilder sb = new StringBuilder();
            string sql = string.Empty;
            // Produces text of the form series: [{name:'A',data:[...]}, {name:'B',data:[...]}],
            // with one object per item returned by getitemname.
            sb.Append("series: [{\r\n                 ");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Adds the separator before every item but the first, since i is always below the
                // row count inside the loop.
                if (i != 0 && i != ds.Tables[0].Rows.Count)
                {
                    sb.Append(", {");
                }
                sb.Append("name:'" + ds.Tables[0].Rows[i]["item_name"].ToString() + "',");
                sb.Append("data:[");
                // Column 1 of the item row is item_id. Style 20 formats detect_month as yyyy-mm-dd
                // hh:mi:ss, so its first four characters are the year, and ordering by
                // detect_month puts the values in month order.
                sql = "select * from detect_task where substring((convert(varchar(50),detect_month,20)),1,4)='" + getSelectedYear() + "' and item_id=" + ds.Tables[0].Rows[i][1].ToString() + " order by detect_month";
                DataSet pass_ds = SqlServerHelper.Query(sql);
                for (int j = 0; j < pass_ds.Tables[0].Rows.Count; j++)
                {
                    sb.Append(pass_ds.Tables[0].Rows[j]["pass_rate"]);
                    // A literal 0 follows each value's text, so a stored 95.5 is written as 95.50;
                    // the closing bracket goes after the last value only.
                    sb.Append("0");
                    if (j != pass_ds.Tables[0].Rows.Count - 1)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        sb.Append("]");
                    }
                }
                sb.Append("}");
            }
            sb.Append("]");
            return sb.ToString();
        }
        /// <summary>
        /// 获取项目名
        /// </summary>
        /// <returns></returns>
        private DataSet getitemname()
        {
            // Selects each item that has at least one task in the selected year, with item_name
            // first and item_id second, as getJsonAgrCustomerData expects.
            string sql = "select distinct item_name,item_id from detect_item where item_id in (select item_id from detect_task where substring((convert(varchar(50),detect_month,20)),1,4)='"+getSelectedYear()+"')";
            return SqlServerHelper.Query(sql);
        }
        /// <summary>
        /// 获取所选年份（仅数字）
        /// </summary>
        /// <returns></returns>
        private string getSelectedYear()
        {
            int year;
            // Only text that parses as an integer is passed on into SQL, re-printed from the
            // parsed number; anything else becomes an empty string.
            return int.TryParse(drp_year.SelectedValue, out year) ? year.ToString() : string.Empty;
        }
        /// <summary>
        /// 皮肤选择按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetStyleSrc();
            getA();
        }
        /// <summary>
        /// 获取样式
        /// </summary>
        /// <returns></returns>
        private string GetStyleSrc()
        {
            // Values 1 to 4 map to theme scripts; any other value leaves Src empty.
            if (rd1.SelectedValue == "1")
            {
                Src = "js/Highcharts-2.1.4/themes/dark-blue.js";
            }
            if (rd1.SelectedValue == "2")
            {
                Src = "js/Highcharts-2.1.4/themes/gray.js";
            }
            if (rd1.SelectedValue == "3")
            {
                Src = "js/Highcharts-2.1.4/themes/grid.js";
            }
            if (rd1.SelectedValue == "4")
            {
                Src = "js/Highcharts-2.1.4/themes/dark-green.js";
            }
            return Src;
        }
        /// <summary>
        /// 年选择时间段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drp_year_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetStyleSrc();
            getA();
        }
        private void bind_year()
        {
            // Uses the same first-four-characters year extraction as the other queries, sorted
            // newest first.
            string sql = "select distinct substring((convert(varchar(50),detect_month,20)),1,4) as year from detect_task order by year desc";
            DataSet ds = SqlServerHelper.Query(sql);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = ds.Tables[0].Rows[i][0].ToString();
                li.Text = ds.Tables[0].Rows[i][0].ToString();
                drp_year.Items.Add(li);
            }
        }
        #endregion

        /// <summary>
        /// Switching between column and line rebuilds A with the current year and theme.
        /// </summary>
        protected void drp_diagram_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetStyleSrc();
            getA();
        }
    }
}

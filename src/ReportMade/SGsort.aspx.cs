/*
 * Builds the data and option text for an accident-type chart covering one chosen year. Page_Load
 * fills the year list, then JsonAgrCustomerData queries the count and percentage for each type and
 * turns them into line-chart arrays and pie data. MinOrMax derives an axis range from the largest
 * count, and GetA places the title and pie data into a chart options string. The search button and
 * theme list run those three in the same order, since MinOrMax reads ACount and GetA reads Title
 * and PiedataValue, all set by JsonAgrCustomerData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Mis.DBUtility;

namespace Mis.Web.ReportMade
{
    public partial class SGsort : System.Web.UI.Page
    {
        string Title = string.Empty;
        /// <summary>
        /// Holds the year condition built by GetFilter; it stays empty when no year is selected,
        /// and the query then covers all years.
        /// </summary>
        string filter = string.Empty;
        protected string A = string.Empty;
        protected string MaxValue = string.Empty;
        protected string Src = string.Empty;
        protected string PiedataValue = string.Empty;
        protected string FinishCount;
        string ACount;
        protected string xAxisValue;  
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bindDrp();
                JsonAgrCustomerData(filter);
                MinOrMax();
                GetA();
            }
        }
        /// <summary>
        /// Concatenates chart options: Title fills both the chart title and the series name, and
        /// PiedataValue becomes the pie's data. The tooltip formatter stores the hovered point's
        /// name in the global x, and clicking a point sends the browser to ../Default.aspx with
        /// that name as x. The text is also kept in A.
        /// </summary>
        protected string GetA()
        {
            A = "chart: {\r\n" +
                    "\t\t\t\t\t\trenderTo: 'container',\r\n" +
                    "\t\t\t\t\t\tplotBackgroundColor: null,\r\n" +
                    "\t\t\t\t\t\tplotBorderWidth: null,\r\n" +
                    "\t\t\t\t\t\tplotShadow: false\r\n" +
                    "\t\t\t\t\t},\r\n" +
                    "\t\t\t\t\ttitle: {\r\n" +
                    "\t\t\t\t\t\ttext:'<B>" + Title + "</B>'\r\n" +
                    "\t\t\t\t\t},\r\n" +
                    "\t\t\t\t\ttooltip: {\r\n" +
                    "\t\t\t\t\t\tformatter: function() {\t\r\n" +
                    "                            x=this.point.name;\t\t\t\t\t\r\n" +
                    "\t\t\t\t\t\t\treturn '<b>'+ this.point.name +'</b>: '+ this.y +' %';\r\n" +
                    "\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t},\r\n" +
                    "\t\t\t\t\tplotOptions: {\r\n" +
                    "\t\t\t\t\t\tpie: {\r\n" +
                    "\t\t\t\t\t\t\tallowPointSelect: true,\r\n" +
                    "\t\t\t\t\t\t\tcursor: 'pointer',\r\n" +
                    "\t\t\t\t\t\t\tdataLabels: {\r\n" +
                    "\t\t\t\t\t\t\t\tenabled: true\r\n" +
                    "\t\t\t\t\t\t\t\t\r\n" +
                    "\t\t\t\t\t\t\t},\r\n" +
                    "\t\t\t\t\t\t\tshowInLegend: true\r\n" +
                    "\t\t\t\t\t\t},\r\n" +
                    "\t\t\t\t\t\tseries: {\r\n" +
                    "\t\t\t\t\t\t\tlineWidth: 1,\r\n" +
                    "\t\t\t\t\t\t\tpoint: {\r\n" +
                    "\t\t\t\t\t\t\t\tevents: {\r\n" +
                    "\t\t\t\t\t\t\t\t\t'click': function() {\t\t\t\t\t\t  \r\n" +
                    "window.location.href='../Default.aspx?x='+x+'';\r\n"+
                    "\t\t\t\t\t\t\t\t\t\t\r\n" +
                    "\t\t\t\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\t\r\n" +
                    "\t\t\t\t\t},\r\n" +
                    "\t\t\t\t\tlegend: {\r\n" +
                    "\t\t\t\t\t\tlayout: 'vertical',\r\n" +
                    "\t\t\t\t\t\talign: 'right',\r\n" +
                    "\t\t\t\t\t\tverticalAlign: 'top',\r\n" +
                    "\t\t\t\t\t\tx: -10,\r\n" +
                    "\t\t\t\t\t\ty: 200,\r\n" +
                    "\t\t\t\t\tborderWidth: 1\r\n" +
                    "\t\t\t\t\t},\r\n" +
                    "\t\t\t\t    series: [{\r\n" +
                    "\t\t\t\t\t\ttype: 'pie',\r\n" +
                    "\t\t\t\t\t\tname: '" + Title + "',\r\n" +
                    "\t\t\t\t\t\tdata:" + PiedataValue + "\r\n" +
                    "\t\t\t\t\t\t\r\n" +
                    "\t\t\t\t\t}]\r\n" +
                    "\t\t\t\t});";
            return A;
        }
        protected void JsonAgrCustomerData(string filter)
        {
            //折线图
            string strsql = "";
            // The year condition is rebuilt from drpYear by GetFilter, and the same text fills
            // both {0} places in the query.
            filter = GetFilter();
            GetStyleSrc(rd1.SelectedValue);
            Title = this.drpYear.SelectedValue + "年度事故性质分析图";
            // Each type's share is its count × 100 divided by the subquery's count of the
            // chosen year's accident_info rows with a data_type 4 code, rounded to one decimal place. For
            // example, 12 of 80 gives "15.0". Rows come back with the largest count first.
            strsql = string.Format(@"select b.data_name as 事故性质,count(accident_id) as 数量,
                                cast
                                (
	                                (
		                                cast(
				                                (
					                                cast ((count(accident_type)*100) as decimal(10,2)) /
					                                cast((select count(ai.accident_id) from accident_info ai,data_map dm 
					                                where ai.accident_type=dm.data_code and data_type=4 {0}) as decimal(10,2))
				                                ) as decimal(10,1)
			                                )
	                                ) as varchar(50)
                                ) as '百分比'
                                from accident_info a ,data_map b 
                                where a.accident_type=data_code and data_type=4  
                                {0}--查询条件
                                group by data_name order by 数量 desc", filter);
            DataSet ds = SqlServerHelper.Query(strsql);
            // Builds two array literals from the rows: rows (X, 12) and (Y, 5) give FinishCount
            // "[12,5]" and xAxisValue "['X','Y']". With no rows both are "[]".
            FinishCount = "[";
            xAxisValue = "[";
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Rows come largest first, so row 0's count is the maximum, which MinOrMax
                    // turns into the axis top; with no rows ACount stays null.
                    ACount = Convert.ToString(ds.Tables[0].Rows[0]["数量"]);
                    string FCount = ds.Tables[0].Rows[i]["数量"].ToString();
                    if (i == 0)
                    {

                        FinishCount = FinishCount + FCount;

                    }
                    else
                    {
                        FinishCount = FinishCount + "," + FCount;
                    }
                    string nature = ds.Tables[0].Rows[i]["事故性质"].ToString();
                    if (i == 0)
                    {
                        xAxisValue = xAxisValue + "'" + nature + "'";
                    }
                    else
                    {
                        xAxisValue = xAxisValue + ",'" + nature + "'";
                    }
                }
            }
            FinishCount = FinishCount + "]";
            xAxisValue = xAxisValue + "]";
            //饼图
            string peiVaue = "[";
            string pieHead = "[";
            for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
            {
                if (j == 0)
                {
                    peiVaue = "['" + ds.Tables[0].Rows[j]["事故性质"].ToString().Trim() + "',"
                              + ds.Tables[0].Rows[j]["百分比"].ToString() + "]";
                   
                    peiVaue = pieHead + peiVaue;
                }
                else
                {
                    peiVaue = peiVaue + ",['" + ds.Tables[0].Rows[j]["事故性质"].ToString().Trim() + "',"
                              + ds.Tables[0].Rows[j]["百分比"].ToString() + "]";
                }
            }
            PiedataValue = peiVaue + "]";

        }
         //获取最大值最小值
        protected string MinOrMax()
        {
            String min = "0";
            if (!string.IsNullOrEmpty(ACount))
            {
                if(ACount.Contains("."))
                {
                    ACount = ACount.Substring(0,ACount.IndexOf("."));
                }
            }
            int max = Convert.ToInt32(ACount);
             max = max + 100;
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
        /// Style 20 writes occur_time as yyyy-mm-dd hh:mi:ss, so its first four characters are the
        /// year, and the condition compares them with the selected value. Any single quote in that
        /// value is doubled before it goes into the literal.
        /// </summary>
        private string GetFilter()
        {
            if (!string.IsNullOrEmpty(this.drpYear.SelectedValue))
            {
                filter = " and substring((convert(varchar(50),occur_time,20)),1,4)='" + this.drpYear.SelectedValue.Replace("'", "''") + "'";
            }
            return filter;
        }
        /// <summary>
        /// Fills drpYear with the distinct years in accident_info, newest first. With empty
        /// DataTextField and DataValueField, each string binds as both text and value.
        /// </summary>
        private void bindDrp()
        {
             IList<string> listModel = new List<string>();
            string strValueColumn = "";
            string strSql = "select distinct substring((convert(varchar(50),occur_time,20)),1,4) as year from accident_info order by year desc";
            DataSet ds = SqlServerHelper.Query(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string columnValue="";
                columnValue = dr["year"].ToString();
                listModel.Add(columnValue);             
            }
            this.drpYear.DataSource = listModel;
            this.drpYear.DataTextField = strValueColumn;
            this.drpYear.DataValueField = strValueColumn;
            this.drpYear.DataBind();
        }
        /// <summary>
        /// Rebuilds the chart text for the current year; the year list is not rebound, so its
        /// selection survives from view state.
        /// </summary>
        protected void btnSelect_Click(object sender, EventArgs e)
        {
            JsonAgrCustomerData(filter);
            MinOrMax();
            GetA();
        }
        /// <summary>
        /// Maps rd1 values "1" to "4" to a theme script path; any other value leaves Src as it was,
        /// which is empty on a fresh request.
        /// </summary>
        private string GetStyleSrc(string RdValue) {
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
        /// <summary>
        /// Changing the theme rebuilds all the chart text as well, since none of these fields are
        /// kept between requests.
        /// </summary>
        protected void rd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            JsonAgrCustomerData(filter);
            MinOrMax();
            GetA();
        }

    }
}

/*
 * Draws a column chart of enterprise counts for the regions under the region chosen in
 * DropDownList1. On first load it picks a theme script path from rd1 and fills DropDownList1 with
 * the data_type 1001 rows. getA then assembles the chart options text in A from three query
 * results: series values, axis category names and the axis maximum. The three queries share one
 * aggregation keyed on the selected value, so categories and values line up by row position. Both
 * change handlers rebuild the same fields, because each request starts from a new page instance
 * with them empty.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Mis.BLL;
using Mis.DBUtility;
using System.Text;

namespace Mis.Web.ReportMade
{
    public partial class Management_area_statistics : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the full options text built by getA; the other protected strings are its pieces,
        /// and all of them are reset on every request.
        /// </summary>
        protected string A = string.Empty;
        protected string Src = string.Empty;
        protected string JsonAgrCustomerData = string.Empty;
        protected string xAxis = string.Empty;
        // 自动设置Y轴的最大值，让图形从0开始
        protected string Ymax = string.Empty;
        /// <summary>
        /// Set by getJsonAgrCustomerData, so it is only filled after that call; getA relies on
        /// making that call first.
        /// </summary>
        string Title = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetStyleSrc();
                // Must run before getA, because the queries and Title read DropDownList1's
                // selection.
                bind_quyu();
                getA();
            }
        }

        private string getA()
        {
            // Order matters: this call fills Title, which the options text below embeds.
            JsonAgrCustomerData = getJsonAgrCustomerData();
            xAxis = getAxise();
            Ymax = GetYmax();
            // Concatenates the pieces into Highcharts options: a column chart rendered into
            // 'container', a y axis fixed from 0 to Ymax, tooltips reading "x: y 家", and the
            // series text appended last.
            A = @"chart: {
                renderTo: 'container',
                defaultSeriesType: 'column'
            },
            title: {
                text: '" + Title + @"'
            },
            
            xAxis: {
                categories: [
            " + xAxis + @"
         ]
            },
            yAxis: {
             min: 0,max:" + Ymax + @",
                title: {
                    text: '数量'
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
               this.x + ': ' + this.y + ' 家';
                }
            },
            plotOptions: {
                column: {
                    pointPadding: 0.2,
                    borderWidth: 0
                }
            },
            " + JsonAgrCustomerData + @"
        });


    ";
            return A;
        }
        protected string getJsonAgrCustomerData()
        {
            StringBuilder sb = new StringBuilder();
            // With no items in DropDownList1, SelectedItem is null and this throws.
            Title = DropDownList1.SelectedItem.Text + "管理区域统计";
            string sql = string.Empty;

            // Counts enterprises per direct child region of the selected value, plus those in its
            // grandchildren rolled up to the child. For example, a child with 3 direct enterprises
            // and grandchildren with 2 and 4 gets 9. Sums merge by data_name, and doubling single
            // quotes keeps the value inside the SQL literal.
            sql = @"SELECT     data_map.data_name, SUM(t.b) AS '企业数目'
FROM         data_map INNER JOIN
                          (SELECT     data_map_3.data_code AS a, COUNT(*) AS b
                            FROM          data_map AS data_map_3 INNER JOIN
                                                   en_info ON data_map_3.data_code = en_info.region_id
                            WHERE      (data_map_3.data_type = '" + DropDownList1.SelectedValue.Replace("'", "''") + @"')
                            GROUP BY data_map_3.data_code
                            UNION ALL
                            SELECT     data_map_2.data_type AS a, COUNT(*) AS b
                            FROM         data_map AS data_map_2 INNER JOIN
                                                  en_info AS en_info_1 ON data_map_2.data_code = en_info_1.region_id
                            WHERE     (data_map_2.data_type IN
                                                      (SELECT     data_code
                                                        FROM          data_map AS data_map_1
                                                        WHERE      (data_type = '" + DropDownList1.SelectedValue.Replace("'", "''") + @"')))
                            GROUP BY data_map_2.data_type) AS t ON data_map.data_code = t.a
GROUP BY data_map.data_name";

                DataSet ds ;
            // The first table holds one row per region name, with the count in column 1.
            ds = SqlServerHelper.Query(sql);

                sb.Append("series: [{name:'企业数量',data:[\r\n                 ");
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Values are written as numbers, e.g. three rows 5, 12, 0 give 5,12,0; the
                    // comma is skipped after the last row, and an empty result gives data:[].
                    sb.Append(ds.Tables[0].Rows[i][1].ToString());
                    if (i != ds.Tables[0].Rows.Count - 1)
                    {
                        sb.Append(",");
                    }
                
                }

                // Closes the data array, the series object and the series array, giving for
                // example series: [{name:'企业数量',data:[5,12,0]}].
                sb.Append("]}");
                sb.Append("]");
                return sb.ToString();
        }
        private string getAxise()
        {
            string sql;
                        // Same query as getJsonAgrCustomerData, but reads column 0 (the name), so
                        // each category matches the value at the same row index.
                        sql = @"SELECT     data_map.data_name, SUM(t.b) AS '企业数目'
FROM         data_map INNER JOIN
                          (SELECT     data_map_3.data_code AS a, COUNT(*) AS b
                            FROM          data_map AS data_map_3 INNER JOIN
                                                   en_info ON data_map_3.data_code = en_info.region_id
                            WHERE      (data_map_3.data_type = '" + DropDownList1.SelectedValue.Replace("'", "''") + @"')
                            GROUP BY data_map_3.data_code
                            UNION ALL
                            SELECT     data_map_2.data_type AS a, COUNT(*) AS b
                            FROM         data_map AS data_map_2 INNER JOIN
                                                  en_info AS en_info_1 ON data_map_2.data_code = en_info_1.region_id
                            WHERE     (data_map_2.data_type IN
                                                      (SELECT     data_code
                                                        FROM          data_map AS data_map_1
                                                        WHERE      (data_type = '" + DropDownList1.SelectedValue.Replace("'", "''") + @"')))
                            GROUP BY data_map_2.data_type) AS t ON data_map.data_code = t.a
GROUP BY data_map.data_name";
            
            DataSet ds = SqlServerHelper.Query(sql);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Each name is wrapped in single quotes for the JavaScript array, for example
                // 'A','B'.
                sb.Append("'" + ds.Tables[0].Rows[i][0].ToString() + "'");
                if (i != ds.Tables[0].Rows.Count - 1)
                {
                    sb.Append(",");
                }


            }
            return sb.ToString();
        }

        private string GetYmax()
        {
            // Only MAX of the per-name sums is read, e.g. sums 5, 12 and 0 give +'12' for the axis
            // max.
            string sql;
                        sql = @"SELECT     MAX(Expr1) AS '最大值'
FROM         (SELECT     data_map.data_name, SUM(t.b) AS Expr1
                       FROM          data_map INNER JOIN
                                                  (SELECT     data_map_3.data_code AS a, COUNT(*) AS b
                                                    FROM          data_map AS data_map_3 INNER JOIN
                                                                           en_info ON data_map_3.data_code = en_info.region_id
                                                    WHERE      (data_map_3.data_type = '" + DropDownList1.SelectedValue.Replace("'", "''") + @"')
                                                    GROUP BY data_map_3.data_code
                                                    UNION ALL
                                                    SELECT     data_map_2.data_type AS a, COUNT(*) AS b
                                                    FROM         data_map AS data_map_2 INNER JOIN
                                                                          en_info AS en_info_1 ON data_map_2.data_code = en_info_1.region_id
                                                    WHERE     (data_map_2.data_type IN
                                                                              (SELECT     data_code
                                                                                FROM          data_map AS data_map_1
                                                                                WHERE      (data_type = '" + DropDownList1.SelectedValue.Replace("'", "''") + @"')))
                                                    GROUP BY data_map_2.data_type) AS t ON data_map.data_code = t.a
                       GROUP BY data_map.data_name) AS derivedtbl_1";
            
            DataSet ds = SqlServerHelper.Query(sql);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {


                // The result has a single row, so the loop writes one value as a number (+'12');
                // with no matching enterprises MAX yields NULL and this writes +'' (0) as the max.
                sb.Append("+'" + ds.Tables[0].Rows[0][0].ToString() + "'");
                if (i != ds.Tables[0].Rows.Count - 1)
                {
                    sb.Append(",");
                }

            }
            return sb.ToString();
        }
        private void bind_quyu()
        {
            // Column 0 becomes the item value used in the queries' data_type filters, and column 1
            // the shown text. Items are appended, so the list is filled only on first load.
            string sql = "select * from data_map where data_type=1001";
            DataSet ds = SqlServerHelper.Query(sql);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = ds.Tables[0].Rows[i][0].ToString();
                li.Text = ds.Tables[0].Rows[i][1].ToString();
                DropDownList1.Items.Add(li);
            }
        }
        private string GetStyleSrc()
        {
            // Values 1 to 4 pick a theme file; any other selection leaves Src as it was, which is
            // empty on a new request.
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
        protected void rd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Src must be set again because the field is empty on this postback's new page
            // instance; getA then rebuilds A with the current dropdown selection.
            GetStyleSrc();
            getA();
        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            getJsonAgrCustomerData();
            // The theme path and chart text are rebuilt from the new region selection.
            GetStyleSrc();
            getA();
        }
}
}

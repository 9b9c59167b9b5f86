<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FoodSafetyInspectionQualifiedRateTrend.aspx.cs" Inherits="Mis.Web.ReportMade.FoodSafetyInspectionQualifiedRateTrend" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>食品安全检测合格率趋势</title>
</head>
<body>
    <form id="form1" runat="server">
        图形：<asp:DropDownList ID="drp_diagram" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_diagram_SelectedIndexChanged">
            <asp:ListItem Value="1">柱状图</asp:ListItem>
            <asp:ListItem Value="2">折线图</asp:ListItem>
        </asp:DropDownList>
        年份：<asp:DropDownList ID="drp_year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_year_SelectedIndexChanged" />
        主题：<asp:RadioButtonList ID="rd1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rd1_SelectedIndexChanged">
            <asp:ListItem Value="1" Selected="True">深蓝</asp:ListItem>
            <asp:ListItem Value="2">灰色</asp:ListItem>
            <asp:ListItem Value="3">网格</asp:ListItem>
            <asp:ListItem Value="4">深绿</asp:ListItem>
        </asp:RadioButtonList>
    </form>
    <div id="container" style="width:900px;height:450px"></div>
    <script type="text/javascript" src="js/Highcharts-2.1.4/highcharts.js"></script>
    <script type="text/javascript" src="<%= Src %>"></script>
    <script type="text/javascript">
        var x;
        var chart = new Highcharts.Chart({ <%= A %>
    </script>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataComparison.aspx.cs" Inherits="Mis.Web.ReportMade.DataComparison" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>年度数量对比</title>
</head>
<body>
    <form id="form1" runat="server">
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

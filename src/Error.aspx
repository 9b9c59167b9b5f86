<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="Mis.Web.Error" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>出错了</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>出错了</h2>
        <p>页面处理出错，请稍后再试。<a href="Default.aspx">返回首页</a></p>
    </form>
</body>
</html>

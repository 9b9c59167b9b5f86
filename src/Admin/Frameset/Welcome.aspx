<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Welcome.aspx.cs" Inherits="Mis.Web.Admin.Frameset.Welcome" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>欢迎</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>欢迎使用食品安全台账管理系统</h2>
        <p>请从左侧菜单选择功能。</p>
    </form>
</body>
</html>

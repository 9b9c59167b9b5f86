<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logout.aspx.cs" Inherits="Mis.Web.Admin.Logout" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>退出</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>已退出。<a href="Login.aspx">重新登录</a></p>
    </form>
</body>
</html>

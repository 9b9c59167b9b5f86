<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Mis.Web._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>食品安全台账管理系统</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h1>食品安全台账管理系统</h1>
        <p><a href="Admin/Login.aspx">登录</a></p>
    </form>
</body>
</html>

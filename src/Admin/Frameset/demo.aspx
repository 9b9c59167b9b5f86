<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="demo.aspx.cs" Inherits="Mis.Web.Admin.Frameset.Demo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>demo</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="motaiSelectNongzijingying.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.motaiSelectNongzijingying" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看农资经营单位</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>查看农资经营单位</h3>
        <table>
            <tr><td>名称：</td><td><asp:TextBox ID="txtname" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtaddr" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txtprincipal" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txtphone" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>经营范围：</td><td><asp:TextBox ID="txtbusiness_scope" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txtremarks" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="ddlxingji" runat="server" Enabled="false">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="archive_date" runat="server" ReadOnly="true" /></td></tr>
        </table>
    </form>
</body>
</html>

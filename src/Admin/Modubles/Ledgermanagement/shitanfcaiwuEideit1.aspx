<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shitanfcaiwuEideit1.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.shitanfcaiwuEideit1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看食堂</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>查看食堂</h3>
        <table>
            <tr><td>名称：</td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_Address" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_principal" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txt_phone" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>许可证编号：</td><td><asp:TextBox ID="txt_license_number" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txtremarks" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="txt_archive_date" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="ddlstars" runat="server" Enabled="false">
                <asp:ListItem Value="1" Text="☆" />
                <asp:ListItem Value="2" Text="☆☆" />
                <asp:ListItem Value="3" Text="☆☆☆" />
                <asp:ListItem Value="4" Text="☆☆☆☆" />
                <asp:ListItem Value="5" Text="☆☆☆☆☆" />
            </asp:DropDownList></td></tr>
        </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PackingHouseShow.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.PackingHouseShow" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>食品生产单位详情</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>食品生产单位详情</h3>
        <table>
            <tr><td>单位名称：</td><td><asp:TextBox ID="txt_name" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_addr3" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_principal" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="txt_phone" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>类型：</td><td>
                <asp:DropDownList ID="ddl_typeid" runat="server">
                    <asp:ListItem Value="200202" Text="食品生产" />
                    <asp:ListItem Value="20020101" Text="粮油加工" />
                    <asp:ListItem Value="20020102" Text="肉类加工" />
                </asp:DropDownList></td></tr>
            <tr><td>许可证号：</td><td><asp:TextBox ID="txt_license" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>星级：</td><td>
                <asp:DropDownList ID="ddl_stars" runat="server">
                    <asp:ListItem Value="1" Text="☆" />
                    <asp:ListItem Value="2" Text="☆☆" />
                    <asp:ListItem Value="3" Text="☆☆☆" />
                    <asp:ListItem Value="4" Text="☆☆☆☆" />
                    <asp:ListItem Value="5" Text="☆☆☆☆☆" />
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="txt_archive" runat="server" ReadOnly="true" /></td></tr>
        </table>
        <p><asp:Button ID="btn_return" runat="server" Text="关闭" OnClick="btn_return_Click" /></p>
    </form>
</body>
</html>

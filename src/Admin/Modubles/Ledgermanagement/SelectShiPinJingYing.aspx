<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectShiPinJingYing.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.SelectShiPinJingYing" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看食品经营单位</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>查看食品经营单位</h3>
        <table>
            <tr><td>经营类别：</td><td><asp:DropDownList ID="DropDownList5" runat="server" /></td></tr>
            <tr><td>单位名称：</td><td><asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>所属地区：</td><td>
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList4" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="TextBox5" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>经营范围：</td><td><asp:TextBox ID="TextBox8" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>许可证号：</td><td><asp:TextBox ID="TextBox7" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="1">☆</asp:ListItem>
                <asp:ListItem Value="2">☆☆</asp:ListItem>
                <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
            </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /></td></tr>
        </table>
    </form>
</body>
</html>

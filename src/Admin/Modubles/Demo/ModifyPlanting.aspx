<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModifyPlanting.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.ModifyPlanting" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>种养殖台帐</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="Label9" runat="server" /></h3>
        <table>
            <tr><td>企业名称：</td><td><asp:TextBox ID="txtname" runat="server" /></td></tr>
            <tr><td>所在地区：</td><td>
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList4" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtaddres" runat="server" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txtprincipal" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txtphone" runat="server" /></td></tr>
            <tr><td>经营范围：</td><td>
                <asp:DropDownList ID="DropDownList5" runat="server">
                    <asp:ListItem>蔬菜种植</asp:ListItem>
                    <asp:ListItem>粮食种植</asp:ListItem>
                    <asp:ListItem>水果种植</asp:ListItem>
                    <asp:ListItem>茶叶种植</asp:ListItem>
                    <asp:ListItem>生猪养殖</asp:ListItem>
                    <asp:ListItem>家禽养殖</asp:ListItem>
                    <asp:ListItem>牛羊养殖</asp:ListItem>
                    <asp:ListItem>水产养殖</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>许可证号：</td><td><asp:TextBox ID="txtlicense" runat="server" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txtremark" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>建档日期：</td><td><input type="text" id="d12" runat="server" /> (yyyy-MM-dd)</td></tr>
            <tr><td>星级：</td><td>
                <asp:DropDownList ID="DropDownList1" runat="server">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
        </table>
        <p><asp:Button ID="Button4" runat="server" Text="保存" OnClick="Button4_Click1" />
            <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" /></p>
    </form>
</body>
</html>

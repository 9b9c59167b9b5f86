<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="alteShiPinJingYing.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.AlteShiPinJingYing" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改食品经营单位</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>修改食品经营单位</h3>
        <table>
            <tr><td>经营类别：</td><td><asp:DropDownList ID="DropDownList5" runat="server" /></td></tr>
            <tr><td>单位名称：</td><td><asp:TextBox ID="TextBox2" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写单位名称" /></td></tr>
            <tr><td>所属地区：</td><td>
                <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" Visible="false" />
                <asp:DropDownList ID="DropDownList4" runat="server" Visible="false" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="TextBox3" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox3" ErrorMessage="请填写地址" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="TextBox4" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写负责人" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="TextBox5" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox5" ErrorMessage="请填写联系电话" /></td></tr>
            <tr><td>经营范围：</td><td><asp:TextBox ID="TextBox8" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox8" ErrorMessage="请填写经营范围" /></td></tr>
            <tr><td>许可证号：</td><td><asp:TextBox ID="TextBox7" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox7" ErrorMessage="请填写许可证号" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="DropDownList6" runat="server">
                <asp:ListItem Value="1">☆</asp:ListItem>
                <asp:ListItem Value="2">☆☆</asp:ListItem>
                <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
            </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="TextBox1" runat="server" /> (yyyy-MM-dd)</td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click1" />
    </form>
</body>
</html>

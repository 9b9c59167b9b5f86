<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Nonjialetaizhangtj.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.Nonjialetaizhangtj" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>农家乐信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3><asp:Label ID="Labelt" runat="server" /></h3>
        <table>
            <tr><td>名称：</td><td><asp:TextBox ID="txt_en_name" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_en_name" ErrorMessage="请输入名称" /></td></tr>
            <tr><td>地区：</td><td>
                <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_addr" runat="server" Width="300px" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_addr" ErrorMessage="请输入地址" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_principal" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_principal" ErrorMessage="请输入负责人" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="Tex_phone" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="Tex_phone" ErrorMessage="请输入电话" /></td></tr>
            <tr><td>许可证号：</td><td><asp:TextBox ID="txt_number" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txt_number" ErrorMessage="请输入许可证号" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_remarks" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="DropDownList4" runat="server">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="TextBox1" runat="server" /> (yyyy-MM-dd)
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入建档日期" /></td></tr>
        </table>
        <p><asp:Button ID="btn_reg" runat="server" Text="保存" OnClick="btn_reg_Click" />
            <asp:Button ID="btn_return" runat="server" Text="关闭" OnClick="btn_return_Click" CausesValidation="false" /></p>
    </form>
</body>
</html>

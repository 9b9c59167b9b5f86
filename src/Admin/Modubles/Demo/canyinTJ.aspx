<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="canyinTJ.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.canyinTJ" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>添加餐饮企业</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr><td>规模：</td><td><asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
                    <asp:ListItem Value="20040101">小型餐饮服务企业</asp:ListItem>
                    <asp:ListItem Value="20040102">中型餐饮服务企业</asp:ListItem>
                    <asp:ListItem Value="20040103">大型餐饮服务企业</asp:ListItem>
                    <asp:ListItem Value="20040104">特大型餐饮服务企业</asp:ListItem>
                </asp:DropDownList>
                <div id="div_top" runat="server">小型餐饮服务企业</div></td></tr>
            <tr><td>名称：</td><td><asp:TextBox ID="txt_name" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_name" ErrorMessage="请输入名称" /></td></tr>
            <tr><td>所属行政区域：</td><td>
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList4" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_addr" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_addr" ErrorMessage="请输入地址" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txtFZR" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtFZR" ErrorMessage="请输入负责人" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txt_phone" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txt_phone" ErrorMessage="请输入电话" /></td></tr>
            <tr><td>许可证编号：</td><td><asp:TextBox ID="txt_bianhao" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txt_bianhao" ErrorMessage="请输入许可证编号" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="DropDownList5" runat="server">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>建档时间：</td><td><asp:TextBox ID="txt_Rq" runat="server" />（yyyy-MM-dd）
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txt_Rq" ErrorMessage="请输入建档时间" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_beizhu" runat="server" TextMode="MultiLine" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txt_beizhu" ErrorMessage="请输入备注" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    </form>
</body>
</html>

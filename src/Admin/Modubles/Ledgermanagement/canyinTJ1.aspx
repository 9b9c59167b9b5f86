<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="canyinTJ1.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.canyinTJ1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改餐饮企业</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="div_top" runat="server">修改餐饮企业</div>
        <table>
            <tr><td>类型：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
            <tr><td>名称：</td><td><asp:TextBox ID="txt_name" runat="server" /></td></tr>
            <tr><td>所属行政区域：</td><td>
                <asp:DropDownList ID="DropDownList6" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList6_SelectedIndexChanged">
                    <asp:ListItem Value="1001">临江市</asp:ListItem>
                </asp:DropDownList>
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList4" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_addr" runat="server" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txtFZR" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txt_phone" runat="server" /></td></tr>
            <tr><td>许可证编号：</td><td><asp:TextBox ID="txt_bianhao" runat="server" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="DropDownList5" runat="server">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>建档时间：</td><td><asp:TextBox ID="txt_Rq" runat="server" />（yyyy-MM-dd）</td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_beizhu" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    </form>
</body>
</html>

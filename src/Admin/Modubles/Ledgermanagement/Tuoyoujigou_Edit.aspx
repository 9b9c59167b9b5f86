<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Tuoyoujigou_Edit.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.Tuoyoujigou_Edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看托幼机构</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>查看托幼机构</h3>
        <table>
            <tr><td>名称：</td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>所在地区：</td><td>
                <asp:DropDownList ID="DropDownList2" runat="server" Enabled="false" />
                <asp:DropDownList ID="DropDownList3" runat="server" Enabled="false" />
                <asp:DropDownList ID="DropDownList4" runat="server" Enabled="false" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_Address" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_principal" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txt_phone" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>幼儿人数：</td><td><asp:TextBox ID="txt_child_num" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>面积：</td><td><asp:TextBox ID="txt_Area" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>持餐饮许可证：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false"><asp:ListItem Value="Y" Text="是" /><asp:ListItem Value="N" Text="否" /></asp:RadioButtonList></td></tr>
            <tr><td>从业人员持健康证：</td><td><asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false"><asp:ListItem Value="Y" Text="是" /><asp:ListItem Value="N" Text="否" /></asp:RadioButtonList></td></tr>
            <tr><td>落实食品留样：</td><td><asp:RadioButtonList ID="RadioButtonList3" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false"><asp:ListItem Value="Y" Text="是" /><asp:ListItem Value="N" Text="否" /></asp:RadioButtonList></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txtremarks" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="ddlstars" runat="server" Enabled="false">
                <asp:ListItem Value="1" Text="☆" /><asp:ListItem Value="2" Text="☆☆" /><asp:ListItem Value="3" Text="☆☆☆" /><asp:ListItem Value="4" Text="☆☆☆☆" /><asp:ListItem Value="5" Text="☆☆☆☆☆" />
            </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="txt_archive_date" runat="server" ReadOnly="true" /></td></tr>
        </table>
        <input type="button" value="关闭" onclick="window.close()" />
    </form>
</body>
</html>

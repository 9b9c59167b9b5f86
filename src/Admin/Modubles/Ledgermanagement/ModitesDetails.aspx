<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModitesDetails.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.ModitesDetails" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>酒类销售单位详情</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>酒类销售单位详情</h3>
        <table>
            <tr><td>单位名称：</td><td><asp:TextBox ID="txt_en_name" runat="server" /></td></tr>
            <tr><td>所属地区：</td><td>
                <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_en_addr" runat="server" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_en_principal" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txt_phone" runat="server" /></td></tr>
            <tr><td>经营范围：</td><td><asp:TextBox ID="txt_business_scope" runat="server" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_remarks" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>星级：</td><td>
                <asp:DropDownList ID="DropDownList4" runat="server">
                    <asp:ListItem Value="1" Text="☆" />
                    <asp:ListItem Value="2" Text="☆☆" />
                    <asp:ListItem Value="3" Text="☆☆☆" />
                    <asp:ListItem Value="4" Text="☆☆☆☆" />
                    <asp:ListItem Value="5" Text="☆☆☆☆☆" />
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="txt_archive_date" runat="server" /></td></tr>
        </table>
        <p><asp:Button ID="btn_return" runat="server" Text="关闭" OnClick="btn_return_Click" /></p>
    </form>
</body>
</html>

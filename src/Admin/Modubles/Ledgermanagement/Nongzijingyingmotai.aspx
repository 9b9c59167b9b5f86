<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Nongzijingyingmotai.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.Nongzijingyingmotai" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改农资经营单位</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>修改农资经营单位</h3>
        <table>
            <tr><td>名称：</td><td><asp:TextBox ID="txtname" runat="server" /></td></tr>
            <tr><td>地区：</td><td>
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList4" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtaddr" runat="server" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txtprincipal" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txtphone" runat="server" /></td></tr>
            <tr><td>经营范围：</td><td><asp:TextBox ID="txtbusiness_scope" runat="server" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txtremarks" runat="server" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="ddlxingji" runat="server">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="archive_date" runat="server" /> (yyyy-MM-dd)</td></tr>
        </table>
        <p><asp:Button ID="btn_baocun" runat="server" Text="保存" OnClick="btn_baocun_Click" /></p>
    </form>
</body>
</html>

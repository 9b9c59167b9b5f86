<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PackingHouseAdd.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.PackingHouseAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>食品生产单位</title>
    <script type="text/javascript">
        function check() {
            if (document.getElementById('txt_name').value.replace(/\s/g, '') == '') {
                alert('请输入单位名称！');
                return false;
            }
            if (!/^[1-9]\d*$/.test(document.getElementById('ddl_addr3').value)) {
                alert('请选择所属地区（到村）！');
                return false;
            }
            if (!/^\d{4}-\d{1,2}-\d{1,2}$/.test(document.getElementById('txt_archive').value)) {
                alert('请按 yyyy-MM-dd 输入建档日期！');
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>食品生产单位</h3>
        <table>
            <tr><td>单位名称：</td><td><asp:TextBox ID="txt_name" runat="server" /><asp:Label ID="Label4" runat="server" Text="*" ForeColor="Red" /></td></tr>
            <tr><td>所属地区：</td><td>
                <asp:DropDownList ID="ddl_addr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_addr1_SelectedIndexChanged" />
                <asp:DropDownList ID="ddl_addr2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_addr2_SelectedIndexChanged" />
                <asp:DropDownList ID="ddl_addr3" runat="server" /><asp:Label ID="Label5" runat="server" Text="*" ForeColor="Red" /></td></tr>
            <tr><td>详细地址：</td><td><asp:TextBox ID="txt_addr3" runat="server" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_principal" runat="server" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="txt_phone" runat="server" /></td></tr>
            <tr><td>类型：</td><td>
                <asp:DropDownList ID="ddl_typeid" runat="server">
                    <asp:ListItem Value="200202" Text="食品生产" />
                    <asp:ListItem Value="20020101" Text="粮油加工" />
                    <asp:ListItem Value="20020102" Text="肉类加工" />
                </asp:DropDownList></td></tr>
            <tr><td>许可证号：</td><td><asp:TextBox ID="txt_license" runat="server" /></td></tr>
            <tr><td>星级：</td><td>
                <asp:DropDownList ID="ddl_stars" runat="server">
                    <asp:ListItem Value="1" Text="☆" />
                    <asp:ListItem Value="2" Text="☆☆" />
                    <asp:ListItem Value="3" Text="☆☆☆" />
                    <asp:ListItem Value="4" Text="☆☆☆☆" />
                    <asp:ListItem Value="5" Text="☆☆☆☆☆" />
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="txt_archive" runat="server" /><asp:Label ID="Label6" runat="server" Text="* yyyy-MM-dd" ForeColor="Red" /></td></tr>
        </table>
        <p>
            <asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" />
            <asp:Button ID="btn_return" runat="server" Text="返回" OnClick="btn_return_Click" />
        </p>
    </form>
</body>
</html>

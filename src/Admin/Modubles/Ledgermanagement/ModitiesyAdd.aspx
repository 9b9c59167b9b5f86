<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModitiesyAdd.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.ModitiesyAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>添加酒类销售单位</title>
    <script type="text/javascript">
        function check() {
            if (document.getElementById('txt_en_name').value.replace(/\s/g, '') == '') {
                alert('请输入单位名称！');
                return false;
            }
            if (document.getElementById('DropDownList3').value == '') {
                alert('请选择所属地区！');
                return false;
            }
            if (!/^\d{4}-\d{1,2}-\d{1,2}$/.test(document.getElementById('txt_archive_date').value)) {
                alert('请按 yyyy-MM-dd 输入建档日期！');
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>添加酒类销售单位</h3>
        <table>
            <tr><td>单位名称：</td><td><asp:TextBox ID="txt_en_name" runat="server" /><asp:Label ID="Label2" runat="server" Text="*" ForeColor="Red" /></td></tr>
            <tr><td>所属地区：</td><td>
                <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList3" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_en_addr" runat="server" /><asp:Label ID="Label1" runat="server" Text="（地区名自动加在前面）" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="txt_en_principal" runat="server" /><asp:Label ID="Label5" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txt_phone" runat="server" /><asp:Label ID="Label6" runat="server" /></td></tr>
            <tr><td>经营范围：</td><td><asp:TextBox ID="txt_business_scope" runat="server" /><asp:Label ID="Label3" runat="server" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_remarks" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>星级：</td><td>
                <asp:DropDownList ID="DropDownList4" runat="server">
                    <asp:ListItem Value="1" Text="☆" />
                    <asp:ListItem Value="2" Text="☆☆" />
                    <asp:ListItem Value="3" Text="☆☆☆" />
                    <asp:ListItem Value="4" Text="☆☆☆☆" />
                    <asp:ListItem Value="5" Text="☆☆☆☆☆" />
                </asp:DropDownList></td></tr>
            <tr><td>建档日期：</td><td><asp:TextBox ID="txt_archive_date" runat="server" /><asp:Label ID="Label4" runat="server" Text="* yyyy-MM-dd" ForeColor="Red" /></td></tr>
        </table>
        <p>
            <asp:Button ID="btn_OK" runat="server" Text="确定" OnClick="btn_OK_Click" />
            <asp:Button ID="btn_return" runat="server" Text="返回" OnClick="btn_return_Click" />
        </p>
    </form>
</body>
</html>

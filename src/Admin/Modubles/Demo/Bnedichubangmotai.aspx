<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Bnedichubangmotai.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.Bnedichubangmotai" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>本地帮厨人员</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        function check() {
            if (document.getElementById('txt_username').value == '') { alert('请填写姓名！'); return false; }
            if (!/^[1-9]\d*$/.test(document.getElementById('ddl3').value)) { alert('请选择所在地区！'); return false; }
            if (document.getElementById('txt_addr').value == '') { alert('请填写地址！'); return false; }
            if (document.getElementById('txt_enname').value == '') { alert('请填写所在公司名称！'); return false; }
            return true;
        }
        // 选择公司的对话框 (Banchumotai1) 关闭时送回公司名称
        function returned(v) { document.getElementById('txt_enname').value = v; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3><asp:Label ID="Label3" runat="server" /></h3>
        <table>
            <tr><td>姓名：</td><td><asp:TextBox ID="txt_username" runat="server" /><asp:Label ID="Label2" runat="server" Text="*" ForeColor="Red" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="txt_phone" runat="server" /></td></tr>
            <tr><td>所在地区：</td><td>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:DropDownList ID="ddl1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl1_SelectedIndexChanged" />
                        <asp:DropDownList ID="ddl2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl2_SelectedIndexChanged" />
                        <asp:DropDownList ID="ddl3" runat="server" />
                    </ContentTemplate>
                </asp:UpdatePanel></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txt_addr" runat="server" Width="300" /></td></tr>
            <tr><td>所在公司名称：</td><td><asp:TextBox ID="txt_enname" runat="server" Width="200" />
                <input type="button" id="Button2" runat="server" value="选择" onclick="window.open('../Ledgermanagement/Banchumotai1.aspx')" /></td></tr>
            <tr><td>健康证：</td><td><asp:DropDownList ID="DropDownList1" runat="server">
                    <asp:ListItem Value="True">有</asp:ListItem>
                    <asp:ListItem Value="False">没有</asp:ListItem>
                </asp:DropDownList><asp:Label ID="Label1" runat="server" Text="*" ForeColor="Red" /></td></tr>
            <tr><td>星级：</td><td><asp:DropDownList ID="drpstars" runat="server">
                    <asp:ListItem Value="1">☆</asp:ListItem>
                    <asp:ListItem Value="2">☆☆</asp:ListItem>
                    <asp:ListItem Value="3" Selected="True">☆☆☆</asp:ListItem>
                    <asp:ListItem Value="4">☆☆☆☆</asp:ListItem>
                    <asp:ListItem Value="5">☆☆☆☆☆</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>培训情况：</td><td><asp:TextBox ID="txt_trainnotes" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td></tr>
        </table>
        <p><asp:Button ID="btn_reg" runat="server" Text="保存" OnClick="btn_reg_Click" />
            <asp:Button ID="btn_return" runat="server" Text="返回" OnClick="btn_return_Click" /></p>
    </form>
</body>
</html>

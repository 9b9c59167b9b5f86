<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Banchumotai1.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.Banchumotai1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>选择餐饮单位</title>
    <script type="text/javascript">
        var currentcolor;
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>选择餐饮单位</h3>
        <p>单位名称：<asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="btnchaxun" runat="server" Text="查询" OnClick="Button1_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" CellPadding="4"
            OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="单位名称">
                    <ItemTemplate><asp:Label ID="laben_name" runat="server" Text='<%# Eval("en_name") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="en_principal" HeaderText="负责人" />
                <asp:BoundField DataField="en_addr" HeaderText="地址" />
                <asp:BoundField DataField="en_phone" HeaderText="联系电话" />
                <asp:CommandField ShowSelectButton="true" SelectText="选择" HeaderText="选择" />
            </Columns>
        </asp:GridView>
        <p>第<asp:Label ID="lbnow" runat="server" Text="1" />页 / 共<asp:Label ID="lbcount" runat="server" />页，共<asp:Label ID="lbrowcount" runat="server" />条
            <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click" />
            <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click" />
            <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click" />
            <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
            转到<asp:TextBox ID="txtgo" runat="server" Width="30" />页
            <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" /></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PackingHouse.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.PackingHouse" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>食品生产台账</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        function CheckAdd() {
            window.open('PackingHouseAdd.aspx');
            return false;
        }
        function edit(id) {
            window.open('PackingHouseAdd.aspx?Number=' + id);
        }
        function show2(id) {
            window.open('PackingHouseShow.aspx?Number1=' + id);
        }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>食品生产台账</h3>
        <p>
            <asp:DropDownList ID="ddl_choice" runat="server">
                <asp:ListItem Value="" Text="请选择查询类型" />
                <asp:ListItem Value="en_name" Text="单位名称" />
                <asp:ListItem Value="en_addr" Text="地址" />
                <asp:ListItem Value="archive_date" Text="建档日期" />
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="BtnSelect" runat="server" Text="查询" OnClick="BtnSelect_Click" />
            <asp:Button ID="BtnAdd" runat="server" Text="添加" />
            <asp:Button ID="BtnDel" runat="server" Text="删除" OnClick="BtnDel_Click" />
            <asp:Button ID="BtnExcel" runat="server" Text="导出Excel" OnClick="OutPutExcel" />
        </p>
        <asp:GridView ID="GridView_PackingHouse" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView_PackingHouse_RowDataBound" OnRowCommand="GridView_PackingHouse_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkRow" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lben_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="单位名称"><ItemTemplate><asp:LinkButton ID="LnkBname" runat="server" Text='<%# Eval("en_name") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="星级"><ItemTemplate><%# star(Eval("stars").ToString()) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="所在地区"><ItemTemplate><asp:Label ID="Lab_addr" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="en_principal" HeaderText="负责人" />
                <asp:BoundField DataField="en_phone" HeaderText="联系电话" />
                <asp:BoundField DataField="archive_date" HeaderText="建档日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="修改"><ItemTemplate></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:LinkButton ID="LnkBdel" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('你确定要删除吗？')" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="en_addr" HeaderText="详细地址" Visible="false" />
                <asp:BoundField DataField="en_principal" HeaderText="负责人" Visible="false" />
                <asp:BoundField DataField="en_phone" HeaderText="联系电话" Visible="false" />
                <asp:BoundField DataField="license_number" HeaderText="许可证号" Visible="false" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="GridViewMsg" runat="server">
            共 <asp:Label ID="lbrowcount" runat="server" /> 条，第 <asp:Label ID="lbnow" runat="server" Text="1" /> / <asp:Label ID="lbcount" runat="server" /> 页
            <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click" />
            <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click" />
            <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click" />
            <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
            转到 <asp:TextBox ID="txtgo" runat="server" Width="30" /> 页
            <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" />
        </asp:Panel>
    </form>
</body>
</html>

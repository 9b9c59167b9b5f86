<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.酒类销售台账.WebForm1" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>酒类销售台账</title>
    <script type="text/javascript" src="../../dialog.js"></script>
    <script type="text/javascript">
        function edit(id) {
            window.open('../../Ledgermanagement/ModitesDetails.aspx?en_id=' + id);
        }
        function showDetail(id) {
            window.open('../../Ledgermanagement/ModitesDetails.aspx?en_id=' + id);
        }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>酒类销售台账</h3>
        <p>
            <asp:DropDownList ID="ddl_choice" runat="server">
                <asp:ListItem Value="en_name" Text="单位名称" />
                <asp:ListItem Value="en_addr" Text="地址" />
                <asp:ListItem Value="en_principal" Text="负责人" />
                <asp:ListItem Value="business_scope" Text="经营范围" />
                <asp:ListItem Value="all" Text="全部" />
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="btn_Select" runat="server" Text="查询" OnClick="btn_Select_Click" />
            <input type="button" value="添加" onclick="window.open('../../Ledgermanagement/ModitiesyAdd.aspx')" />
            <asp:Button ID="btn_Delete" runat="server" Text="删除" OnClick="btn_Delete_Click" />
            <asp:Button ID="btnExport" runat="server" Text="导出Excel" OnClick="btnExport_Click" />
        </p>
        <asp:UpdatePanel ID="CustomPanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
                    <Columns>
                        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox2" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lben_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="单位名称"><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("en_name") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="en_addr" HeaderText="地址" />
                        <asp:BoundField DataField="en_principal" HeaderText="负责人" />
                        <asp:BoundField DataField="en_phone" HeaderText="电话" />
                        <asp:BoundField DataField="business_scope" HeaderText="经营范围" />
                        <asp:TemplateField HeaderText="建档日期"><ItemTemplate><asp:Label ID="Lab_archive_date" runat="server" Text='<%# Eval("archive_date") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="remarks" HeaderText="备注" />
                        <asp:TemplateField HeaderText="星级"><ItemTemplate><asp:Label ID="Lab_stars" runat="server" Text='<%# Eval("stars") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="修改"><ItemTemplate></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:LinkButton ID="lkbdele" runat="server" Text="删除" CommandName="dele" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('确认删除?')" /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <p>
                    共 <asp:Label ID="lbrowcount" runat="server" /> 条，第 <asp:Label ID="lbnow" runat="server" Text="1" /> / <asp:Label ID="lbcount" runat="server" /> 页
                    <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click" />
                    <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click" />
                    <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click" />
                    <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
                    转到 <asp:TextBox ID="txtgo" runat="server" Width="30" /> 页
                    <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" />
                </p>
            </ContentTemplate>
            <Triggers>
                <asp:PostBackTrigger ControlID="GridView1" />
            </Triggers>
        </asp:UpdatePanel>
    </form>
</body>
</html>

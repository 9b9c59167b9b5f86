<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Planting.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.Planting" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>种养殖台账</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        var currentcolor;
        var type = '<%= Convert.ToInt32(Request.QueryString["type"]) %>';
        function select(id) {
            window.open('DetailSpecisebreeding.aspx?en_id=' + id + '&type=' + type);
        }
        function edit(id, r) {
            window.open('ModifyPlanting.aspx?flag=modify&en_id=' + id + '&type=' + type + '&r=' + r);
        }
        function add() {
            window.open('ModifyPlanting.aspx?flag=add&type=' + type);
        }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>种养殖台账</h3>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                查询条件：<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
                    <asp:ListItem Value="all">全部</asp:ListItem>
                    <asp:ListItem Value="en_name">企业名称</asp:ListItem>
                    <asp:ListItem Value="en_addr">地址</asp:ListItem>
                    <asp:ListItem Value="en_principal">负责人</asp:ListItem>
                    <asp:ListItem Value="en_phone">电话</asp:ListItem>
                    <asp:ListItem Value="business_scope">经营范围</asp:ListItem>
                    <asp:ListItem Value="license_number">许可证号</asp:ListItem>
                </asp:DropDownList>
                <asp:TextBox ID="txtlogo" runat="server" />
                <asp:Button ID="btnselect" runat="server" Text="查询" OnClick="btnselect_Click" />
                <input type="button" value="新增" onclick="add()" />
                <asp:Button ID="btndel" runat="server" Text="删除" OnClick="btndel_Click" />
                <asp:Button ID="btnexport" runat="server" Text="导出Excel" OnClick="btnexport_Click" />
            </ContentTemplate>
            <Triggers>
                <asp:PostBackTrigger ControlID="btnexport" />
            </Triggers>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="没有数据"
                    OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand"
                    OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowUpdating="GridView1_RowUpdating">
                    <Columns>
                        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lben_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="企业名称"><ItemTemplate><asp:LinkButton ID="lkbname" runat="server" Text='<%# Eval("en_name") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="地址"><ItemTemplate><asp:Label ID="lben_addr" runat="server" Text='<%# Eval("en_addr") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="负责人"><ItemTemplate><asp:Label ID="lben_principal" runat="server" Text='<%# Eval("en_principal") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="电话"><ItemTemplate><asp:Label ID="lben_phone" runat="server" Text='<%# Eval("en_phone") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="经营范围"><ItemTemplate><asp:Label ID="lben_type_id" runat="server" Text='<%# Eval("business_scope") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="许可证号"><ItemTemplate><asp:Label ID="lblicense_number" runat="server" Text='<%# Eval("license_number") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="备注"><ItemTemplate><asp:Label ID="labremark" runat="server" Text='<%# Eval("remarks") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="所在地区"><ItemTemplate><asp:Label ID="lbregion" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="建档日期"><ItemTemplate><asp:Label ID="lbarchive_date" runat="server" Text='<%# Eval("archive_date") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="星级"><ItemTemplate><asp:Label ID="lbstars" runat="server" Text='<%# Eval("stars") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="修改" />
                        <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:LinkButton ID="lkbdel" runat="server" Text="删除" CommandName="dele" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('确认删除?')" /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <div id="GridViewMsg" runat="server"></div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                第<asp:Label ID="lbnow" runat="server" Text="1" />页 / 共<asp:Label ID="lbcount" runat="server" />页，共<asp:Label ID="lbrowcount" runat="server" />条
                <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click" />
                <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click" />
                <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click" />
                <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
                转到<asp:TextBox ID="txtgo" runat="server" Width="30" />页
                <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shitangcaiwu.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.shitangcaiwu" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>食堂台账</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        function add() { window.open('shitangtianjia.aspx'); }
        function edit(id) { window.open('shitangxiugai.aspx?en_id=' + id); }
        function select(id) { window.open('../Ledgermanagement/shitanfcaiwuEideit1.aspx?en_id=' + id); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="UpdatePanel1" runat="server" />
        <h3>食堂台账</h3>
        <p>查询条件：<asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="all" Text="全部" />
                <asp:ListItem Value="en_name" Text="名称" />
                <asp:ListItem Value="en_addr" Text="地址" />
                <asp:ListItem Value="en_principal" Text="负责人" />
                <asp:ListItem Value="license_number" Text="许可证编号" />
                <asp:ListItem Value="remarks" Text="备注" />
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <input type="button" value="添加" onclick="add()" />
            <asp:Button ID="btn_Delect" runat="server" Text="删除" OnClick="Button2_Click1" />
            <asp:Button ID="btn_daochu" runat="server" Text="导出Excel" OnClick="btn_daochu_Click" /></p>
        <asp:UpdatePanel ID="CustomPanel1" runat="server">
            <ContentTemplate>
                <div id="GridViewMsg" runat="server">
                <asp:GridView ID="GridView_Nongzi" runat="server" AutoGenerateColumns="false" DataKeyNames="en_id"
                    OnRowDataBound="GridView_Nongzi_RowDataBound" OnRowCommand="GridView_Nongzi_RowCommand">
                    <Columns>
                        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lben_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="名称"><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# SubStr(Eval("en_name").ToString(), 12) %>' /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField HeaderText="地址" DataField="en_addr" />
                        <asp:BoundField HeaderText="负责人" DataField="en_principal" />
                        <asp:BoundField HeaderText="电话" DataField="en_phone" />
                        <asp:BoundField HeaderText="许可证编号" DataField="license_number" />
                        <asp:TemplateField HeaderText="备注"><ItemTemplate><%# SubStr(Eval("remarks").ToString(), 10) %></ItemTemplate></asp:TemplateField>
                        <asp:BoundField HeaderText="建档日期" DataField="archive_date" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:TemplateField HeaderText="所属地区"><ItemTemplate><asp:Label ID="lbregion" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="星级"><ItemTemplate><%# Stars(Eval("stars").ToString()) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="修改" />
                        <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:LinkButton ID="lkbdele" runat="server" Text="删除" CommandName="dele" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('确认删除?')" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField HeaderText="名称" DataField="en_name" Visible="false" />
                        <asp:BoundField HeaderText="地址" DataField="en_addr" Visible="false" />
                        <asp:BoundField HeaderText="负责人" DataField="en_principal" Visible="false" />
                        <asp:BoundField HeaderText="电话" DataField="en_phone" Visible="false" />
                        <asp:BoundField HeaderText="许可证编号" DataField="license_number" Visible="false" />
                        <asp:BoundField HeaderText="建档日期" DataField="archive_date" DataFormatString="{0:yyyy-MM-dd}" Visible="false" />
                        <asp:TemplateField HeaderText="星级" Visible="false"><ItemTemplate><%# Eval("stars") %></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
                </div>
                <div id="GridMsg" runat="server">
                    共<asp:Label ID="lbrowcount" runat="server" />条
                    第<asp:Label ID="lbnow" runat="server" Text="1" />/<asp:Label ID="lbcount" runat="server" />页
                    <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click1" />
                    <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click1" />
                    <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click1" />
                    <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
                    <asp:TextBox ID="txtgo" runat="server" Width="30" />
                    <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

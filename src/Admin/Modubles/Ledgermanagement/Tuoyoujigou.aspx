<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Tuoyoujigou.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.Tuoyoujigou" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>托幼机构单位台帐</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        var currentcolor;
        function edit(id) { window.open('Tuoyoujigou_Edit_2.aspx?en_id=' + id); }
        function select(id) { window.open('Tuoyoujigou_Edit.aspx?en_id=' + id); }
        function add() { window.open('Tuoyoujigou_Add.aspx'); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>托幼机构单位台帐</h3>
        <p>
            <asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="all" Text="全部" />
                <asp:ListItem Value="en_name" Text="名称" />
                <asp:ListItem Value="en_addr" Text="地址" />
                <asp:ListItem Value="en_principal" Text="负责人" />
                <asp:ListItem Value="en_phone" Text="电话" />
                <asp:ListItem Value="remarks" Text="备注" />
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <input type="button" value="添加" onclick="add()" />
            <asp:Button ID="btn_Delect" runat="server" Text="删除" OnClick="Button2_Click1" />
            <asp:Button ID="btn_daochu" runat="server" Text="导出Excel" OnClick="btn_daochu_Click" />
        </p>
        <asp:UpdatePanel ID="CustomPanel1" runat="server">
            <ContentTemplate>
                <div id="GridViewMsg" runat="server">
                    <asp:GridView ID="GridView_Nongzi" runat="server" AutoGenerateColumns="false" DataKeyNames="en_id" BorderWidth="1"
                        OnRowDataBound="GridView_Nongzi_RowDataBound" OnRowCommand="GridView_Nongzi_RowCommand" OnRowDeleting="GridView_Nongzi_RowDeleting">
                        <Columns>
                            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lben_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="名称"><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("en_name") %>' OnClick="LinkButton1_Click" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="地址"><ItemTemplate><asp:Label ID="lab_en_addr" runat="server" Text='<%# Eval("en_addr") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="en_principal" HeaderText="负责人" />
                            <asp:BoundField DataField="en_phone" HeaderText="电话" />
                            <asp:BoundField DataField="child_num" HeaderText="幼儿人数" />
                            <asp:BoundField DataField="area" HeaderText="面积" />
                            <asp:TemplateField HeaderText="持餐饮许可证"><ItemTemplate><%# Eval("flag1").ToString() == "Y" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="从业人员持健康证"><ItemTemplate><%# Eval("flag2").ToString() == "Y" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="落实食品留样"><ItemTemplate><%# Eval("flag3").ToString() == "Y" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="所在地区"><ItemTemplate><asp:Label ID="lbregion" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="星级"><ItemTemplate><%# Stars(Eval("stars").ToString()) %></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:Button ID="btnDele" runat="server" Text="删除" CommandName="dele" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('确认删除?')" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="查看"><ItemTemplate><a href="javascript:void(0)" onclick="select('<%# Eval("en_id") %>')">查看</a></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="修改" />
                        </Columns>
                    </asp:GridView>
                </div>
                <div id="GridMsg" runat="server">
                    第<asp:Label ID="lbnow" runat="server" Text="1" />页 / 共<asp:Label ID="lbcount" runat="server" />页，共<asp:Label ID="lbrowcount" runat="server" />条
                    <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click" />
                    <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click" />
                    <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click" />
                    <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
                    转到<asp:TextBox ID="txtgo" runat="server" Width="30" />页
                    <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShiPinJingYing.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.ShiPinJingYing" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>食品经营台账</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        function addnew() { window.open('../Ledgermanagement/AddShiPinJingYing.aspx'); }
        function edit(id) { window.open('alteShiPinJingYing.aspx?en_id=' + id + '&' + location.search.substring(1)); }
        function select(id) { window.open('../Ledgermanagement/SelectShiPinJingYing.aspx?en_id=' + id + '&' + location.search.substring(1)); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>食品经营台账</h3>
        <p>
            查询条件：<asp:DropDownList ID="ddlchaxuntiaojian" runat="server">
                <asp:ListItem Value="en_name">单位名称</asp:ListItem>
                <asp:ListItem Value="en_principal">负责人</asp:ListItem>
                <asp:ListItem Value="license_number">许可证号</asp:ListItem>
                <asp:ListItem Value="en_addr">地址</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="添加" OnClientClick="addnew();return false;" />
            <asp:Button ID="btn_del" runat="server" Text="删除" OnClick="btn_del_Click" />
            <asp:Button ID="btndaochu" runat="server" Text="导出" OnClick="btndaochu_Click" />
        </p>
        <asp:UpdatePanel ID="CustomPanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
                    OnRowDataBound="GridView1_RowDataBound1" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
                    <Columns>
                        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox2" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lal_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="单位名称"><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("en_name") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField HeaderText="负责人" DataField="en_principal" />
                        <asp:BoundField HeaderText="联系电话" DataField="en_phone" />
                        <asp:BoundField HeaderText="许可证号" DataField="license_number" />
                        <asp:BoundField HeaderText="地址" DataField="en_addr" />
                        <asp:BoundField HeaderText="经营范围" DataField="business_scope" />
                        <asp:TemplateField HeaderText="所属地区"><ItemTemplate><asp:Label ID="lbregion" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="星级"><ItemTemplate><asp:Label ID="labstars" runat="server" Text='<%# Eval("stars") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField HeaderText="建档日期" DataField="archive_date" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:TemplateField HeaderText="修改" />
                        <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:LinkButton ID="lbdele" runat="server" CommandName="dele" CommandArgument='<%# Eval("en_id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField HeaderText="负责人" DataField="en_principal" Visible="false" />
                        <asp:BoundField HeaderText="联系电话" DataField="en_phone" Visible="false" ItemStyle-CssClass="text" />
                        <asp:BoundField HeaderText="许可证号" DataField="license_number" Visible="false" ItemStyle-CssClass="text" />
                        <asp:BoundField HeaderText="地址" DataField="en_addr" Visible="false" />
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
                <asp:LinkButton ID="lkbgo" runat="server" Text="GO" OnClick="lkbgo_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

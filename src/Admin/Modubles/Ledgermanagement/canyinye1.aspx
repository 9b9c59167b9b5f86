<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="canyinye1.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.canyinye1" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>餐饮企业台账</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        var currentcolor;
        function canyinupdate(id) { window.open('canyinTJ1.aspx?Number=' + id); }
        function canyinxinxi(id) { window.open('CYxinxi.aspx?Number=' + id); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
        <h3>餐饮企业台账</h3>
        <p>查询条件：<asp:DropDownList ID="ddlchaxuntiaojian" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlchaxuntiaojian_SelectedIndexChanged">
                <asp:ListItem Value="all">全部</asp:ListItem>
                <asp:ListItem Value="en_name">名称</asp:ListItem>
                <asp:ListItem Value="en_addr">地址</asp:ListItem>
                <asp:ListItem Value="en_principal">负责人</asp:ListItem>
                <asp:ListItem Value="license_number">许可证编号</asp:ListItem>
                <asp:ListItem Value="archive_date">建档时间</asp:ListItem>
                <asp:ListItem Value="remarks">备注</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="添加" OnClientClick="window.open('../Demo/canyinTJ.aspx');return false;" />
            <asp:Button ID="btn_add" runat="server" Text="删除所选" OnClick="btn_add_Click" OnClientClick="return confirm('确定删除所选的企业吗？');" />
            <asp:Button ID="Button4" runat="server" Text="导出Excel" OnClick="Button4_Click" /></p>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" CellPadding="4" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
                    <Columns>
                        <asp:TemplateField HeaderText="选择">
                            <ItemTemplate><asp:CheckBox ID="CheckBox2" runat="server" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="编号">
                            <ItemTemplate><asp:Label ID="len_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="名称">
                            <ItemTemplate><asp:LinkButton ID="Lab_en_name" runat="server" Text='<%# Eval("en_name") %>' OnClick="lnkenid_Click" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="en_addr" HeaderText="地址" />
                        <asp:BoundField DataField="en_principal" HeaderText="负责人" />
                        <asp:BoundField DataField="license_number" HeaderText="许可证编号" />
                        <asp:BoundField DataField="archive_date" HeaderText="建档时间" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:TemplateField HeaderText="星级">
                            <ItemTemplate><asp:Label ID="Labstars" runat="server" Text='<%# Eval("stars") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="remarks" HeaderText="备注" />
                        <asp:TemplateField HeaderText="删除">
                            <ItemTemplate><asp:LinkButton ID="lnkdel" runat="server" CommandName="Del" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="修改" />
                    </Columns>
                </asp:GridView>
                <div id="GridViewMsg" runat="server"></div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                第<asp:Label ID="lbnow" runat="server" Text="1" />页 / 共<asp:Label ID="lbcount" runat="server" />页，共<asp:Label ID="lbrowcount" runat="server" />条
                <asp:LinkButton ID="lkbfirst" runat="server" OnClick="lkbfirst_Click">首页</asp:LinkButton>
                <asp:LinkButton ID="lkbback" runat="server" OnClick="lkbback_Click">上一页</asp:LinkButton>
                <asp:LinkButton ID="lkbnext" runat="server" OnClick="lkbnext_Click">下一页</asp:LinkButton>
                <asp:LinkButton ID="lkbend" runat="server" OnClick="lkbend_Click">尾页</asp:LinkButton>
                转到<asp:TextBox ID="txtgo" runat="server" Width="30" />页
                <asp:LinkButton ID="lkbgo" runat="server" OnClick="lkbgo_Click">GO</asp:LinkButton>
                <asp:HiddenField ID="hfen_id" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BenDiBangChu.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.BenDiBangChu" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>本地帮厨人员</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        var currentcolor;
        function show1(id) { window.open('Bnedichubangmotai.aspx?Number=' + id); }
        function show2(id) { window.open('Bnedichubangmotai.aspx?Number1=' + id); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>本地帮厨人员</h3>
        <p>查询条件：<asp:DropDownList ID="ddlchaxuntiaojian" runat="server">
                <asp:ListItem Value="all">全部</asp:ListItem>
                <asp:ListItem Value="en_principal">姓名</asp:ListItem>
                <asp:ListItem Value="en_addr">地址</asp:ListItem>
                <asp:ListItem Value="en_name">所在公司名称</asp:ListItem>
                <asp:ListItem Value="health_certificate">是否有健康证</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txt_Tag" runat="server" />
            <asp:Button ID="btnchaxun" runat="server" Text="查询" OnClick="Button1_Click" />
            <input type="button" value="添加" onclick="window.open('Bnedichubangmotai.aspx')" />
            <asp:Button ID="btn_shanchu" runat="server" Text="删除所选" OnClick="btn_shanchu_Click" />
            <asp:Button ID="Button4" runat="server" Text="导出Excel" OnClick="Button4_Click" /></p>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <Triggers><asp:PostBackTrigger ControlID="lkbgo" /></Triggers>
            <ContentTemplate>
                <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="en_id" CellPadding="4"
                    OnRowDataBound="GridView1_RowDataBound" OnRowDeleting="GridView1_RowDeleting" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
                    <Columns>
                        <asp:TemplateField HeaderText="序号">
                            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label1" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="en_name" HeaderText="所在公司名称" />
                        <asp:TemplateField HeaderText="姓名">
                            <ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("en_principal") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="en_phone" HeaderText="联系电话" />
                        <asp:TemplateField HeaderText="地址">
                            <ItemTemplate><asp:Label ID="Label3" runat="server" /><asp:Label ID="labenaddr" runat="server" Visible="false" Text='<%# Eval("en_addr") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="健康证">
                            <ItemTemplate><%# boolparse(Eval("health_certificate").ToString()) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="培训情况">
                            <ItemTemplate><%# SubStr(Eval("train_notes").ToString(), 10) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="删除">
                            <ItemTemplate><asp:LinkButton ID="lkbdel" runat="server" CommandName="Delete" Text="删除" OnClientClick="return confirm('你确定要删除吗？')" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="查看">
                            <ItemTemplate><a href="javascript:void(0)" onclick="show2('<%# Eval("en_id") %>')">查看</a></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="星级">
                            <ItemTemplate><%# Stars(Eval("stars").ToString()) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="修改" />
                    </Columns>
                </asp:GridView>
                <div id="GridViewMsg" runat="server">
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

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NonJiaLetaizhang.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.NonJiaLetaizhang" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>农家乐台账</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        var currentcolor;
        function show1(id) { window.open('Nonjialetaizhangtj.aspx?number=' + id); }
        function show2(id) { window.open('Nonjialetaizhangtj.aspx?number1=' + id); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>农家乐台账</h3>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <p>查询条件：<asp:DropDownList ID="ddlchaxuntiaojian" runat="server">
                        <asp:ListItem Value="en_name">名称</asp:ListItem>
                        <asp:ListItem Value="en_addr">地址</asp:ListItem>
                        <asp:ListItem Value="en_principal">负责人</asp:ListItem>
                        <asp:ListItem Value="en_phone">电话</asp:ListItem>
                        <asp:ListItem Value="license_number">许可证号</asp:ListItem>
                    </asp:DropDownList>
                    <asp:TextBox ID="txt_Tag" runat="server" />
                    <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" OnClientClick="window.open('Nonjialetaizhangtj.aspx');return false;" />
                    <asp:Button ID="btn_shanchu" runat="server" Text="删除" OnClick="btn_shanchu_Click" /></p>
                <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound2" OnRowCreated="GridView1_RowCreated" OnRowCommand="GridView1_RowCommand">
                    <Columns>
                        <asp:TemplateField>
                            <HeaderTemplate><asp:CheckBox ID="CheckBoxHead" runat="server" AutoPostBack="true" OnCheckedChanged="SelectAll" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="CheckBoxItem" runat="server" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="编号">
                            <ItemTemplate><asp:Label ID="lal_id" runat="server" Text='<%# Eval("en_id") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="名称">
                            <ItemTemplate><asp:LinkButton ID="LinkButton2" runat="server" Text='<%# Eval("en_name") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="地址">
                            <ItemTemplate><%# SubStr(Eval("en_addr").ToString(), 20) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="en_principal" HeaderText="负责人" />
                        <asp:BoundField DataField="en_phone" HeaderText="电话" />
                        <asp:BoundField DataField="region_id" HeaderText="地区编码" />
                        <asp:BoundField DataField="license_number" HeaderText="许可证号" />
                        <asp:BoundField DataField="archive_date" HeaderText="建档日期" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:BoundField DataField="business_scope" HeaderText="经营范围" />
                        <asp:TemplateField HeaderText="星级">
                            <ItemTemplate><asp:Label ID="Lab_stars" runat="server" Text='<%# Eval("stars") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="修改" />
                        <asp:TemplateField HeaderText="删除">
                            <ItemTemplate><asp:LinkButton ID="lkbdel" runat="server" CommandName="Del" CommandArgument='<%# Eval("en_id") %>' OnClientClick="return confirm('你确定要删除这条记录吗？')">删除</asp:LinkButton></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <p>共 <asp:Label ID="lbrowcount" runat="server" /> 条　第 <asp:Label ID="lbnow" runat="server" Text="1" /> / <asp:Label ID="lbcount" runat="server" /> 页
                    <asp:LinkButton ID="lkbfirst" runat="server" OnClick="lkbfirst_Click">首页</asp:LinkButton>
                    <asp:LinkButton ID="lkbback" runat="server" OnClick="lkbback_Click">上一页</asp:LinkButton>
                    <asp:LinkButton ID="lkbnext" runat="server" OnClick="lkbnext_Click">下一页</asp:LinkButton>
                    <asp:LinkButton ID="lkbend" runat="server" OnClick="lkbend_Click">尾页</asp:LinkButton>
                    转到 <asp:TextBox ID="txtgo" runat="server" Width="30px" />
                    <asp:LinkButton ID="lkbgo" runat="server" OnClick="lkbgo_Click">跳转</asp:LinkButton></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="Button3" runat="server" Text="导出Excel" OnClick="Button3_Click" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SafetyAccidentRe.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.SafetyAccidentRe" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>安全事故台帐</title>
    <script type="text/javascript" src="../dialog.js"></script>
    <script type="text/javascript">
        var currentcolor;
        function edit(id) { window.open('SafetyAccEidt.aspx?accident_id=' + id); }
        function select(id) { window.open('SafetyAccidentEidt1.aspx?accident_id=' + id); }
        function add() { window.open('SafetyAccidentAdd.aspx'); }
        // 对话框保存后关闭时调用 (window.returnValue=1)：重新载入列表
        function returned(v) { location.href = location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="UpdatePanel1" runat="server" />
        <h3>安全事故台帐</h3>
        <p>
            <asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="all" Text="全部" />
                <asp:ListItem Value="accident_name" Text="事故名称" />
                <asp:ListItem Value="accident_nature" Text="事故性质" />
                <asp:ListItem Value="occur_place" Text="发生地点" />
                <asp:ListItem Value="Contaminated_food" Text="污染食品" />
                <asp:ListItem Value="accident_level" Text="事故级别" />
                <asp:ListItem Value="rep_person" Text="报告人" />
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
                    <asp:GridView ID="GridView_Nongzi" runat="server" AutoGenerateColumns="false" DataKeyNames="accident_id" BorderWidth="1"
                        OnRowDataBound="GridView_Nongzi_RowDataBound" OnRowCommand="GridView_Nongzi_RowCommand">
                        <Columns>
                            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:Label ID="lben_id" runat="server" Text='<%# Eval("accident_id") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="事故名称"><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("accident_name") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="en_id" HeaderText="单位编号" />
                            <asp:BoundField DataField="accident_nature" HeaderText="事故性质" />
                            <asp:BoundField DataField="accident_type" HeaderText="事故类型" />
                            <asp:BoundField DataField="occur_place" HeaderText="发生地点" />
                            <asp:BoundField DataField="occur_time" HeaderText="发生时间" DataFormatString="{0:yyyy-MM-dd}" />
                            <asp:BoundField DataField="injurant" HeaderText="受害人" />
                            <asp:BoundField DataField="Contaminated_food" HeaderText="污染食品" />
                            <asp:BoundField DataField="disease_num" HeaderText="发病人数" />
                            <asp:BoundField DataField="deaths_num" HeaderText="死亡人数" />
                            <asp:BoundField DataField="accident_level" HeaderText="事故级别" />
                            <asp:BoundField DataField="rep_person" HeaderText="报告人" />
                            <asp:BoundField DataField="rep_time" HeaderText="报告时间" DataFormatString="{0:yyyy-MM-dd}" />
                            <asp:TemplateField HeaderText="事故原因"><ItemTemplate><%# SubStr(Eval("accident_reason").ToString(), 10) %></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="处理情况"><ItemTemplate><%# SubStr(Eval("dispose_detail").ToString(), 10) %></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="rec_perseon" HeaderText="登记人" />
                            <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:Button ID="btnDele" runat="server" Text="删除" CommandName="dele" CommandArgument='<%# Eval("accident_id") %>' OnClientClick="return confirm('确认删除?')" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="修改" />
                            <asp:BoundField DataField="rec_time" HeaderText="登记时间" DataFormatString="{0:yyyy-MM-dd}" />
                            <asp:BoundField DataField="accident_name" HeaderText="事故名称" Visible="false" />
                            <asp:BoundField DataField="en_id" HeaderText="单位编号" Visible="false" />
                            <asp:BoundField DataField="accident_nature" HeaderText="事故性质" Visible="false" />
                            <asp:BoundField DataField="accident_type" HeaderText="事故类型" Visible="false" />
                            <asp:BoundField DataField="accident_reason" HeaderText="事故原因" Visible="false" />
                            <asp:BoundField DataField="occur_place" HeaderText="发生地点" Visible="false" />
                            <asp:BoundField DataField="occur_time" HeaderText="发生时间" DataFormatString="{0:yyyy-MM-dd}" Visible="false" />
                            <asp:BoundField DataField="injurant" HeaderText="受害人" Visible="false" />
                            <asp:BoundField DataField="Contaminated_food" HeaderText="污染食品" Visible="false" />
                            <asp:BoundField DataField="disease_num" HeaderText="发病人数" Visible="false" />
                            <asp:BoundField DataField="deaths_num" HeaderText="死亡人数" Visible="false" />
                            <asp:BoundField DataField="accident_level" HeaderText="事故级别" Visible="false" />
                            <asp:BoundField DataField="rep_person" HeaderText="报告人" Visible="false" />
                            <asp:BoundField DataField="rep_time" HeaderText="报告时间" DataFormatString="{0:yyyy-MM-dd}" Visible="false" />
                            <asp:BoundField DataField="dispose_detail" HeaderText="处理情况" Visible="false" />
                            <asp:BoundField DataField="rec_perseon" HeaderText="登记人" Visible="false" />
                            <asp:BoundField DataField="rec_time" HeaderText="登记时间" DataFormatString="{0:yyyy-MM-dd}" Visible="false" />
                        </Columns>
                    </asp:GridView>
                </div>
                <div id="GridMsg" runat="server">
                    第<asp:Label ID="lbnow" runat="server" Text="1" />页 / 共<asp:Label ID="lbcount" runat="server" />页，共<asp:Label ID="lbrowcount" runat="server" />条
                    <asp:LinkButton ID="lkbfirst" runat="server" Text="首页" OnClick="lkbfirst_Click1" />
                    <asp:LinkButton ID="lkbback" runat="server" Text="上一页" OnClick="lkbback_Click1" />
                    <asp:LinkButton ID="lkbnext" runat="server" Text="下一页" OnClick="lkbnext_Click1" />
                    <asp:LinkButton ID="lkbend" runat="server" Text="尾页" OnClick="lkbend_Click" />
                    转到<asp:TextBox ID="txtgo" runat="server" Width="30" />页
                    <asp:LinkButton ID="lkbgo" runat="server" Text="跳转" OnClick="lkbgo_Click" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

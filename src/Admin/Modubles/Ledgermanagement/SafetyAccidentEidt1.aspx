<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SafetyAccidentEidt1.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.SafetyAccidentEidt1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看安全事故</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>查看安全事故</h3>
        <table>
            <tr><td>事故名称：</td><td><asp:TextBox ID="txt_accident_name" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>单位编号：</td><td><asp:TextBox ID="txt_en_id" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>事故性质：</td><td><asp:TextBox ID="txt_accident_nature" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>事故类型编码：</td><td><asp:TextBox ID="txt_accident_type" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>事故原因：</td><td><asp:TextBox ID="txt_accident_reason" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
            <tr><td>发生地点：</td><td><asp:TextBox ID="txt_occur_place" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>发生时间：</td><td><asp:TextBox ID="txt_occur_time" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>受害人：</td><td><asp:TextBox ID="txt_injurant" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>污染食品：</td><td><asp:TextBox ID="txt_Contaminated_food" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>发病人数：</td><td><asp:TextBox ID="txt_disease_num" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>死亡人数：</td><td><asp:TextBox ID="txt_deaths_num" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>事故级别：</td><td><asp:TextBox ID="txt_accident_level" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>报告人：</td><td><asp:TextBox ID="txt_rep_person" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>报告时间：</td><td><asp:TextBox ID="txt_rep_time" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>处理情况：</td><td><asp:TextBox ID="txt_dispose_detail" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
            <tr><td>登记人：</td><td><asp:TextBox ID="txt_rec_perseon" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>登记时间：</td><td><asp:TextBox ID="txt_rec_time" runat="server" ReadOnly="true" /></td></tr>
        </table>
        <input type="button" value="关闭" onclick="window.close()" />
    </form>
</body>
</html>

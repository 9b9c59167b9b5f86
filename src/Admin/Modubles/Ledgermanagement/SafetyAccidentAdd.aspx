<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SafetyAccidentAdd.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Ledgermanagement.SafetyAccidentAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>添加安全事故</title>
    <script type="text/javascript">
        function check() {
            var v = function (id) { var e = document.getElementById(id); return e ? e.value.replace(/^\s+|\s+$/g, '') : '0'; };
            var num = [['txt_accident_id', '事故编号'], ['txt_accident_type', '事故类型编码'], ['txt_disease_num', '发病人数'], ['txt_deaths_num', '死亡人数']];
            var day = [['txt_occur_time', '发生时间'], ['txt_rep_time', '报告时间'], ['txt_rec_time', '登记时间']];
            if (v('txt_accident_name') == '') { alert('请输入事故名称！'); return false; }
            for (var i = 0; i < num.length; i++) if (!/^\d+$/.test(v(num[i][0]))) { alert(num[i][1] + '须为数字！'); return false; }
            for (var i = 0; i < day.length; i++) if (!/^\d{4}-\d{1,2}-\d{1,2}$/.test(v(day[i][0]))) { alert(day[i][1] + '格式为 yyyy-MM-dd！'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>添加安全事故</h3>
        <table>
            <tr><td>事故编号：</td><td><asp:TextBox ID="txt_accident_id" runat="server" /></td></tr>
            <tr><td>事故名称：</td><td><asp:TextBox ID="txt_accident_name" runat="server" /></td></tr>
            <tr><td>单位编号：</td><td><asp:DropDownList ID="ddl_en_id" runat="server" /></td></tr>
            <tr><td>事故性质：</td><td><asp:TextBox ID="txt_accident_nature" runat="server" /></td></tr>
            <tr><td>事故类型编码：</td><td><asp:TextBox ID="txt_accident_type" runat="server" /> (如 3001 食物中毒、4001 细菌性)</td></tr>
            <tr><td>事故原因：</td><td><asp:TextBox ID="txt_accident_reason" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>发生地点：</td><td><asp:TextBox ID="txt_occur_place" runat="server" /></td></tr>
            <tr><td>发生时间：</td><td><asp:TextBox ID="txt_occur_time" runat="server" /> (yyyy-MM-dd)</td></tr>
            <tr><td>受害人：</td><td><asp:TextBox ID="txt_injurant" runat="server" /></td></tr>
            <tr><td>污染食品：</td><td><asp:TextBox ID="txt_Contaminated_food" runat="server" /></td></tr>
            <tr><td>发病人数：</td><td><asp:TextBox ID="txt_disease_num" runat="server" /></td></tr>
            <tr><td>死亡人数：</td><td><asp:TextBox ID="txt_deaths_num" runat="server" /></td></tr>
            <tr><td>事故级别：</td><td><asp:TextBox ID="txt_accident_level" runat="server" /></td></tr>
            <tr><td>报告人：</td><td><asp:TextBox ID="txt_rep_person" runat="server" /></td></tr>
            <tr><td>报告时间：</td><td><asp:TextBox ID="txt_rep_time" runat="server" /> (yyyy-MM-dd)</td></tr>
            <tr><td>处理情况：</td><td><asp:TextBox ID="txt_dispose_detail" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>登记人：</td><td><asp:TextBox ID="txt_rec_perseon" runat="server" /></td></tr>
            <tr><td>登记时间：</td><td><asp:TextBox ID="txt_rec_time" runat="server" /> (yyyy-MM-dd)</td></tr>
        </table>
        <asp:Button ID="btnadd" runat="server" Text="保存" OnClick="btnadd_Click1" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Mis.Web.Admin.Frameset.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>食品安全台账管理系统</title>
</head>
<body style="margin:0">
    <form id="form1" runat="server">
        <div style="padding:6px;border-bottom:1px solid #999">
            食品安全台账管理系统　当前用户：<asp:Label ID="loginname" runat="server" />
            <asp:LinkButton ID="lnkbtnLogout" runat="server" OnClick="lnkbtnLogout_Click">退出</asp:LinkButton>
        </div>
        <table style="width:100%;height:90vh;border-collapse:collapse">
            <tr>
                <td style="width:200px;vertical-align:top;border-right:1px solid #999">
                    <asp:TreeView ID="MenuTreeView" runat="server" />
                </td>
                <td style="vertical-align:top">
                    <iframe name="modulePanel" src="Welcome.aspx" style="width:100%;height:88vh;border:0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataMaintenance.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.DataMaintenance" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>代码维护</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:HiddenField ID="Hf" runat="server" />
        <input type="button" id="btnHidden" runat="server" style="display:none" onserverclick="btnHidden_ServerClick" />
        <input type="button" id="btnHidden1" runat="server" style="display:none" onserverclick="btnHidden1_ServerClick" />
        <h3>代码维护</h3>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                类别：<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
                <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click1" />
                <asp:Button ID="Button3" runat="server" Text="修改" OnClick="Button3_Click" />
                <asp:Button ID="Button4" runat="server" Text="保存" OnClick="Button4_Click" Visible="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <table>
            <tr>
                <td style="vertical-align:top;width:300px">
                    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="Panel1" runat="server">
                                <asp:TreeView ID="TreeView1" runat="server" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </td>
                <td style="vertical-align:top">
                    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                        <ContentTemplate>
                            <p>编码：<asp:TextBox ID="TextBox1" runat="server" onblur="document.getElementById('btnHidden').click();" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="\d+" ErrorMessage="编码须为数字" /></p>
                            <p>名称：<asp:TextBox ID="TextBox2" runat="server" onblur="document.getElementById('btnHidden1').click();" /></p>
                            <p>上级：<asp:TextBox ID="TextBox3" runat="server" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox3" ValidationExpression="\d+" ErrorMessage="上级编码须为数字" />
                                <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" Visible="false" /></p>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DetailSpecisebreeding.aspx.cs" Inherits="Mis.Web.Admin.Modubles.Demo.DetailSpecisebreeding" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>养殖场详细信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>养殖场详细信息</h3>
        <table>
            <tr><td><asp:Label ID="Label1" runat="server" Text="企业名称：" /></td><td><asp:TextBox ID="txtname" runat="server" ReadOnly="true" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtname" ErrorMessage="请输入企业名称" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtname" ValidationExpression="[\s\S]{1,100}" ErrorMessage="不超过100字" Display="Dynamic" /></td></tr>
            <tr><td><asp:Label ID="Label3" runat="server" Text="所在地区：" /></td><td>
                <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
                <asp:DropDownList ID="DropDownList2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="地址：" /></td><td><asp:TextBox ID="txtaddres" runat="server" ReadOnly="true" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtaddres" ErrorMessage="请输入地址" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtaddres" ValidationExpression="[\s\S]{1,200}" ErrorMessage="不超过200字" Display="Dynamic" /></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="负责人：" /></td><td><asp:TextBox ID="txtprincipal" runat="server" ReadOnly="true" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtprincipal" ErrorMessage="请输入负责人" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtprincipal" ValidationExpression="[\s\S]{1,50}" ErrorMessage="不超过50字" Display="Dynamic" /></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" Text="电话：" /></td><td><asp:TextBox ID="txtphone" runat="server" ReadOnly="true" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtphone" ErrorMessage="请输入电话" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtphone" ValidationExpression="[\d\-]{7,20}" ErrorMessage="电话格式不正确" Display="Dynamic" /></td></tr>
            <tr><td><asp:Label ID="Label6" runat="server" Text="产品：" /></td><td><asp:TextBox ID="txtproduct" runat="server" ReadOnly="true" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtproduct" ErrorMessage="请输入产品" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtproduct" ValidationExpression="[\s\S]{1,200}" ErrorMessage="不超过200字" Display="Dynamic" /></td></tr>
            <tr><td><asp:Label ID="Label8" runat="server" Text="许可证号：" /></td><td><asp:TextBox ID="txtlicense" runat="server" ReadOnly="true" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtlicense" ErrorMessage="请输入许可证号" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtlicense" ValidationExpression="[\s\S]{1,50}" ErrorMessage="不超过50字" Display="Dynamic" /></td></tr>
            <tr><td><asp:Label ID="Label7" runat="server" Text="备注：" /></td><td><asp:TextBox ID="txtremark" runat="server" ReadOnly="true" TextMode="MultiLine" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtremark" ErrorMessage="请输入备注" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtremark" ValidationExpression="[\s\S]{1,500}" ErrorMessage="不超过500字" Display="Dynamic" /></td></tr>
        </table>
        <p><asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" CausesValidation="false" /></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductClass.ClassNodeEdit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑子分类</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">所属分类：</td><td><asp:DropDownList ID="ddlClass" runat="server"></asp:DropDownList></td></tr>
            <tr><td class="label">名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox> *</td></tr>
            <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortNum" runat="server" Text="0"></asp:TextBox></td></tr>
            <tr>
                <td class="label">推荐：</td>
                <td><asp:RadioButtonList ID="rblIsEnable" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList></td>
            </tr>
            <tr><td class="label">描述：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="ClassNodeList.aspx?id=<%= Request.QueryString["classid"] %>">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>

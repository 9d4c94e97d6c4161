<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductBrand.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑商品品牌</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">品牌名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox> *</td></tr>
            <tr><td class="label">关联分类：</td><td><asp:CheckBoxList ID="cblType" runat="server" RepeatDirection="Horizontal" RepeatColumns="6"></asp:CheckBoxList></td></tr>
            <tr><td class="label">图片：</td><td><asp:TextBox ID="txtImageUrl" runat="server" Width="260px"></asp:TextBox></td></tr>
            <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortNum" runat="server" Text="0"></asp:TextBox> *</td></tr>
            <tr>
                <td class="label">推荐：</td>
                <td><asp:RadioButtonList ID="rblIsCommend" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem>
                </asp:RadioButtonList></td>
            </tr>
            <tr><td class="label">描述：</td><td><textarea id="Textarea1" runat="server" cols="50" rows="4"></textarea></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductProperty.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>修改商品属性</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">所属商品分类：</td><td><asp:TextBox ID="txtcid" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">字段：</td><td><asp:TextBox ID="txtfiled" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">数据值：</td><td><asp:TextBox ID="txtdatavalue" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">类型(1下拉列表、2单选、3多选)：</td><td><asp:TextBox ID="txttype" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">是否必填：</td><td><asp:TextBox ID="txtisrequire" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">排序：</td><td><asp:TextBox ID="txtsort" runat="server"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
        </table>
    </form>
</body>
</html>

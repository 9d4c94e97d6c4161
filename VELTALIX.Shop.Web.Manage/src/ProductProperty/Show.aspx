<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductProperty.Show" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品属性</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">所属商品分类：</td><td><asp:Label ID="lblcid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">字段：</td><td><asp:Label ID="lblfiled" runat="server"></asp:Label></td></tr>
            <tr><td class="label">数据值：</td><td><asp:Label ID="lbldatavalue" runat="server"></asp:Label></td></tr>
            <tr><td class="label">类型(1下拉列表、2单选、3多选)：</td><td><asp:Label ID="lbltype" runat="server"></asp:Label></td></tr>
            <tr><td class="label">是否必填：</td><td><asp:Label ID="lblisrequire" runat="server"></asp:Label></td></tr>
            <tr><td class="label">排序：</td><td><asp:Label ID="lblsort" runat="server"></asp:Label></td></tr>
            <tr><td></td><td><a href="List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>

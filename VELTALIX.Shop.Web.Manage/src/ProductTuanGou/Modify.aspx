<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductTuanGou.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>修改商品团购</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">商品ID：</td><td><asp:TextBox ID="txtproductid" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">商品名称：</td><td><asp:TextBox ID="txtproductName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">开始时间：</td><td><asp:TextBox ID="txtstartime" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">结束时间：</td><td><asp:TextBox ID="txtendtime" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">保证金：</td><td><asp:TextBox ID="txtdeposit" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">限团数量：</td><td><asp:TextBox ID="txtcount" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">赠送积分：</td><td><asp:TextBox ID="txtdonateintegral" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">购买数量数组：</td><td><asp:TextBox ID="txtladdercount" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">对应价格数组：</td><td><asp:TextBox ID="txtladderPrice" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">描述：</td><td><asp:TextBox ID="txtdescription" runat="server" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td></tr>
            <tr><td class="label">发布人ID：</td><td><asp:TextBox ID="txtputoutid" runat="server"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
        </table>
    </form>
</body>
</html>

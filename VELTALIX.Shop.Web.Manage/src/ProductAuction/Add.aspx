<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductAuction.Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加商品拍卖</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">拍卖名称：</td><td><asp:TextBox ID="txtauctionname" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">描述：</td><td><asp:TextBox ID="txtdescription" runat="server" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td></tr>
            <tr><td class="label">商品ID：</td><td><asp:TextBox ID="txtproductid" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">商品名称：</td><td><asp:TextBox ID="txtproductname" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">开始时间：</td><td><asp:TextBox ID="txtstarttime" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">结束时间：</td><td><asp:TextBox ID="txtendtime" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">起拍价：</td><td><asp:TextBox ID="txtprice" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">加价幅度：</td><td><asp:TextBox ID="txtpricerange" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">保证金：</td><td><asp:TextBox ID="txtdeposit" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">发布ID：</td><td><asp:TextBox ID="txtputoutid" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">发布人类型(0管理员)：</td><td><asp:TextBox ID="txtputouttypeid" runat="server"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
        </table>
    </form>
</body>
</html>

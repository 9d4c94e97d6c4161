<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.errors" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>出错了</title>
    <link rel="stylesheet" type="text/css" href="/css/shop.css" />
</head>
<body>
    <form id="form1" runat="server">
        <h2>对不起，您访问的页面不存在或已出错</h2>
        <p><a href="/Default.aspx">返回首页</a></p>
    </form>
</body>
</html>

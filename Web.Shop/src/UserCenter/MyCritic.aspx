<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.MyCritic" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>我的评论</title>
    <link rel="stylesheet" type="text/css" href="/css/shop.css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content"><h2>我的评论</h2></div>
        </div>
    </form>
</body>
</html>

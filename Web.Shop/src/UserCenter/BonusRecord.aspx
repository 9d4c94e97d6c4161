<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.BonusRecord" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>奖金记录</title>
    <link rel="stylesheet" type="text/css" href="/css/shop.css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content"><h2>奖金记录</h2></div>
        </div>
    </form>
</body>
</html>

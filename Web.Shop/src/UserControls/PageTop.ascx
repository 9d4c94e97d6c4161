<%@ Control Language="C#" Inherits="Web.Shop.UserControls.PageTop" %>
<link rel="stylesheet" type="text/css" href="/css/shop.css" />
<script type="text/javascript" src="/js/shop.js"></script>
<div class="top">
    <ul><%= Web.Shop.Data.PageTop.UserLoginInfo() %></ul>
    <div class="nav"><a href="/Default.aspx">首页</a><%= Web.Shop.Data.PageTop.GetDanPro() %></div>
    <div class="search">
        <input type="text" id="txtSearchKey" onkeydown="if (event.keyCode == 13) { SearchPro(); return false; }" />
        <input type="button" value="搜索" onclick="SearchPro();" />
        热门搜索：<%= Web.Shop.Data.PageTop.GetSearchKey() %>
    </div>
    <div class="minicart" onmouseenter="ShowMiniCart()"><a href="/shoppingCart.aspx">我的购物车</a><div id="miniCart"></div></div>
    <div class="menu"><%= Web.Shop.Data.PageTop.GetTopMemu() %></div>
</div>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Default" %>
<%@ Register TagPrefix="uc" TagName="PageAdv" Src="~/UserControls/PageAdv.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <meta name="description" content="<%= metecontent %>" />
    <meta name="keywords" content="<%= metekey %>" />
    <title><asp:Literal ID="LiteralTitle" runat="server" /></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side">
                <h2>商品分类</h2>
                <%= Web.Shop.Data.Default.GetProType() %>
                <h2>商品类别</h2>
                <%= Web.Shop.Data.Default.GetIndexProType() %>
            </div>
            <div class="content">
                <uc:PageAdv ID="PageAdv" runat="server" />
                <h2>商城公告</h2>
                <ul class="notice"><%= Web.Shop.Data.Default.GetIndexCms("1") %></ul>
                <h2>热销商品</h2>
                <div class="items"><%= Web.Shop.Data.Default.GetIndexHot() %></div>
                <h2 class="floor"><%= Web.Shop.Data.Default.GetFType("1") %></h2>
                <div class="items"><%= Web.Shop.Data.Default.GetIndexPro("2,1011,1012") %></div>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>

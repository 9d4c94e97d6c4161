<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Logout" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>退出</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>已退出，<a href="Login.aspx" target="_top">重新登录</a></div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.AdminBottom" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body style="margin:0; font-size:12px; background:#7a9cc6; color:#fff;">
    <form id="form1" runat="server">
        <div style="text-align:center; line-height:24px;">Copyright &copy; VELTALIX 后台管理系统</div>
    </form>
</body>
</html>

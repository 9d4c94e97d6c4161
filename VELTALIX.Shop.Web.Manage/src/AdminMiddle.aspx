<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.AdminMiddle" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body style="margin:0; background:#c9d7e8;">
    <form id="form1" runat="server">
    </form>
</body>
</html>

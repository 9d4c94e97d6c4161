<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.Bottom" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理商管理平台</title>
</head>
<body style="margin: 0; font-size: 12px; text-align: center; background: #e8f0fb;">
    <form id="form1" runat="server">
        <div style="line-height: 28px;">Copyright &copy; 示例公司 版权所有</div>
    </form>
</body>
</html>

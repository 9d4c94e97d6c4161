<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.Default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Frameset//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-frameset.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理商管理平台</title>
</head>
<frameset rows="90,*,30" frameborder="0" border="0" framespacing="0">
    <frame src="Top.aspx" name="top" scrolling="no" noresize="noresize" />
    <frame src="infomation.aspx" name="main" scrolling="auto" />
    <frame src="Bottom.aspx" name="bottom" scrolling="no" noresize="noresize" />
    <noframes>
        <body>您的浏览器不支持框架。</body>
    </noframes>
</frameset>
</html>

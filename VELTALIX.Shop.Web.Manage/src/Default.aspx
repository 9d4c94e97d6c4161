<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Frameset//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-frameset.dtd">
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理系统</title>
</head>
<frameset rows="60,*,24" frameborder="0" border="0" framespacing="0">
    <frame name="header" id="header" src="AdminTop.aspx" scrolling="no" noresize="noresize" />
    <frameset cols="180,8,*" frameborder="0" border="0" framespacing="0">
        <frame name="left" id="left" src="AdminLeft.aspx" scrolling="auto" noresize="noresize" />
        <frame name="middle" id="middle" src="AdminMiddle.aspx" scrolling="no" noresize="noresize" />
        <frame name="main" id="main" src="AdminMain.aspx" scrolling="auto" />
    </frameset>
    <frame name="bottom" id="bottom" src="AdminBottom.aspx" scrolling="no" noresize="noresize" />
</frameset>
</html>

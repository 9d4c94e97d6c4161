<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.Top" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理商管理平台</title>
    <style type="text/css">
        body { margin: 0; font-size: 12px; font-family: 宋体, Arial; background: #e8f0fb; }
        .head { padding: 8px 10px; font-size: 16px; font-weight: bold; }
        .user { float: right; font-size: 12px; font-weight: normal; }
        ul.menu { margin: 0; padding: 0 10px; list-style: none; border-top: 1px solid #8db2e3; }
        ul.menu li { display: inline; margin-right: 14px; line-height: 30px; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <div class="head">
            <span class="user">
                欢迎您：<asp:Label ID="Label1" runat="server"></asp:Label>
                （<asp:Label ID="Label2" runat="server"></asp:Label>）
                <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">退出</asp:LinkButton>
            </span>
            代理商管理平台
        </div>
        <ul class="menu">
            <li><a href="infomation.aspx" target="main">个人资料</a></li>
            <li><a href="PasswordEfit.aspx" target="main">修改密码</a></li>
            <li><a href="salesentry.aspx" target="main">销售录入</a></li>
            <li><a href="OrderList.aspx" target="main">订单列表</a></li>
            <li runat="server" id="liMC"><a href="MCList.aspx" target="main">下线商家</a></li>
            <li><a href="ReturnCommissions.aspx" target="main">提成提现记录</a></li>
            <li><a href="ReturnSpread.aspx" target="main">推广提现记录</a></li>
        </ul>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.merchant.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑商家</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">联系人：</td><td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">手机：</td><td><asp:TextBox ID="txtMobile" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">电话：</td><td><asp:TextBox ID="txtTel" runat="server"></asp:TextBox></td></tr>
            <tr>
                <td class="label">地区：</td>
                <td>
                    <asp:DropDownList ID="ddlProvince" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="ddlCity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="ddlDistrict" runat="server"></asp:DropDownList>
                </td>
            </tr>
            <tr><td class="label">地址：</td><td><asp:TextBox ID="txtAddress" runat="server" Width="300px"></asp:TextBox></td></tr>
            <tr>
                <td class="label">级别：</td>
                <td>
                    <asp:DropDownList ID="ddlMcType" runat="server">
                        <asp:ListItem Value="0">普通商户</asp:ListItem>
                        <asp:ListItem Value="1">省级代理</asp:ListItem>
                        <asp:ListItem Value="2">市级代理</asp:ListItem>
                        <asp:ListItem Value="3">县/区级代理</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr><td class="label">图片：</td><td><asp:TextBox ID="txtImageUrl" runat="server" Width="300px"></asp:TextBox></td></tr>
            <tr>
                <td class="label">推荐者：</td>
                <td>
                    <asp:RadioButtonList ID="radType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="0" Selected="True">代理商名称</asp:ListItem>
                        <asp:ListItem Value="1">会员号</asp:ListItem>
                        <asp:ListItem Value="2">业务员姓名</asp:ListItem>
                    </asp:RadioButtonList>
                    <asp:TextBox ID="txtTjNum" runat="server"></asp:TextBox>
                </td>
            </tr>
            <tr><td class="label">简介：</td><td><textarea id="Textarea1" runat="server" cols="50" rows="5"></textarea></td></tr>
            <tr><td class="label">选项：</td><td><asp:CheckBox ID="chkIsEnable" runat="server" Text="启用" Checked="true" /> <asp:CheckBox ID="ChkIsLm" runat="server" Text="联盟商家" /></td></tr>
            <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortNum" runat="server" Text="0"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx?dls=<%: Request.QueryString["dls"] %>">返回</a></td></tr>
        </table>
    </form>
</body>
</html>

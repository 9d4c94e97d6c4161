<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.Information" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>个人资料</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.form { border-collapse: collapse; width: 600px; }
        table.form td { border: 1px solid #c5d7ef; padding: 5px; }
        table.form td.l { width: 120px; text-align: right; background: #f4f8fd; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><th colspan="2">个人资料</th></tr>
            <tr>
                <td class="l">登录名：</td>
                <td><asp:Label ID="Label1" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="l">商家名称：</td>
                <td><asp:Label ID="Label2" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="l">图片：</td>
                <td>
                    <asp:TextBox ID="txtImageUrl" runat="server" Width="260px"></asp:TextBox>
                    <cc1:UploadButton ID="upImageUrl" runat="server" TargetControl="txtImageUrl" UploadPage="~/UpLoadFile.aspx" SavePath="/UserFiles/" Exts=".jpg|.gif|.png" Text="上传" />
                </td>
            </tr>
            <tr>
                <td class="l">联系人：</td>
                <td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">手机：</td>
                <td><asp:TextBox ID="txtMobile" runat="server"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">电话：</td>
                <td><asp:TextBox ID="txtTel" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="l">所在地区：</td>
                <td>
                    <asp:DropDownList ID="ddlProvince" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="ddlCity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="ddlDistrict" runat="server"></asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="l">地址：</td>
                <td><asp:TextBox ID="txAddress" runat="server" Width="300px"></asp:TextBox> *</td>
            </tr>
            <tr><th colspan="2">银行信息</th></tr>
            <tr>
                <td class="l">开户名：</td>
                <td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="l">开户银行：</td>
                <td><asp:TextBox ID="txtBankName" runat="server" Width="200px"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="l">银行卡号：</td>
                <td><asp:TextBox ID="txtBankNum" runat="server" Width="200px"></asp:TextBox></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>

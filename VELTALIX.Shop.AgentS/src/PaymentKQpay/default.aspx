<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.PaymentKQpay.Default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>快钱支付 - 选择银行</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        .bank_chked { border: 1px solid #f60; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <div style="width: 700px; margin: 20px auto;">
            <h3>请选择支付银行</h3>
            <asp:RadioButtonList ID="rblBnakList" runat="server" RepeatColumns="4" RepeatDirection="Horizontal" CellPadding="5"></asp:RadioButtonList>
            <div style="text-align: center; padding-top: 10px;">
                <asp:ImageButton ID="imgBtnSubmit" runat="server" AlternateText="下一步" OnClick="imgBtnSubmit_Click" />
            </div>
        </div>
    </form>
</body>
</html>

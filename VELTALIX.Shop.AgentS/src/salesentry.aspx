<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.SaleEntry" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>销售录入</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.form { border-collapse: collapse; width: 550px; }
        table.form td { border: 1px solid #c5d7ef; padding: 5px; }
        table.form td.l { width: 120px; text-align: right; background: #f4f8fd; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><th colspan="2">销售录入</th></tr>
            <tr>
                <td class="l">会员编号：</td>
                <td><asp:TextBox ID="txtAccountNum" runat="server"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">商品名称：</td>
                <td><asp:TextBox ID="txtPname" runat="server" Width="250px"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">单价：</td>
                <td><asp:TextBox ID="txtPric" runat="server"></asp:TextBox> 元 *</td>
            </tr>
            <tr>
                <td class="l">数量：</td>
                <td><asp:TextBox ID="txtNum" runat="server"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">收货人：</td>
                <td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">手机：</td>
                <td><asp:TextBox ID="txtMobile" runat="server"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">收货地址：</td>
                <td><asp:TextBox ID="txtAddress" runat="server" Width="300px"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="l">应付金额：</td>
                <td>
                    <asp:Label ID="labMoney" runat="server"></asp:Label> 元（单价×数量×16%）
                    <input type="hidden" runat="server" id="hidMoney" />
                </td>
            </tr>
            <tr>
                <td class="l">支付方式：</td>
                <td>
                    <label><input type="radio" name="rdoPayType" id="rdoPayType1" value="1" />支付宝</label>
                    <label><input type="radio" name="rdoPayType" id="rdoPayType2" value="2" />快钱</label>
                    <input type="hidden" runat="server" id="hidPayType" />
                </td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="btnSave" runat="server" Text="提交并付款" OnClick="btnSave_Click" /></td>
            </tr>
        </table>
        <script type="text/javascript">
            (function () {
                var pric = document.getElementById('<%= txtPric.ClientID %>');
                var num = document.getElementById('<%= txtNum.ClientID %>');
                var hidMoney = document.getElementById('<%= hidMoney.ClientID %>');
                var labMoney = document.getElementById('<%= labMoney.ClientID %>');
                var hidPayType = document.getElementById('<%= hidPayType.ClientID %>');
                var rdo1 = document.getElementById('rdoPayType1');
                var rdo2 = document.getElementById('rdoPayType2');
                // 应付金额 = 单价 × 数量 × 0.16（同重新付款时的 O_Total×0.16）
                function calcMoney() {
                    var p = parseFloat(pric.value), n = parseInt(num.value, 10);
                    if (isNaN(p) || isNaN(n)) { hidMoney.value = ''; labMoney.innerHTML = ''; return; }
                    var total = parseFloat((p * n).toPrecision(15));
                    var money = parseFloat((total * 0.16).toPrecision(15));
                    hidMoney.value = money;
                    labMoney.innerHTML = money;
                }
                pric.onkeyup = pric.onchange = calcMoney;
                num.onkeyup = num.onchange = calcMoney;
                rdo1.onclick = function () { hidPayType.value = '1'; };
                rdo2.onclick = function () { hidPayType.value = '2'; };
                if (hidPayType.value == '1') { rdo1.checked = true; }
                if (hidPayType.value == '2') { rdo2.checked = true; }
                if (hidMoney.value == '') { calcMoney(); } else if (labMoney.innerHTML == '') { labMoney.innerHTML = hidMoney.value; }
            })();
        </script>
    </form>
</body>
</html>

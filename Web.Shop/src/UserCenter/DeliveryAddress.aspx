<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.DeliveryAddress" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>配送地址</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>配送地址</h2>
                <table class="list">
                    <tr><th></th><th>收货人</th><th>地址</th><th>电话</th><th>手机</th><th>操作</th></tr>
                    <asp:Literal ID="LiteralAddList" runat="server" />
                </table>
                <h2>填写地址</h2>
                <input type="hidden" id="txtDropDownListState" runat="server" />
                <input type="hidden" id="txtDropDownListCity" runat="server" />
                <input type="hidden" id="txtDropDownListCityState" runat="server" />
                <table class="form">
                    <tr><td>收货人：</td><td><input type="text" id="txtDA_UserName" runat="server" /></td></tr>
                    <tr><td>所在地区：</td><td><span id="areaState"></span> <span id="areaCity"></span> <span id="areaCityState"></span></td></tr>
                    <tr><td>详细地址：</td><td><input type="text" id="txtDA_AreaCodeInfo" runat="server" /></td></tr>
                    <tr><td>电话：</td><td><input type="text" id="txtPhone" runat="server" /></td></tr>
                    <tr><td>手机：</td><td><input type="text" id="txtDA_Mobile" runat="server" /></td></tr>
                    <tr><td></td><td><asp:ImageButton ID="imgAdd" runat="server" AlternateText="保存地址" OnClick="imgAdd_Click" /></td></tr>
                </table>
                <script type="text/javascript">InitAreaSelects();</script>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Products.Edit" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑商品</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr>
                <td class="label"><asp:Label ID="LabelNoT" runat="server" Text="商品编号：" Visible="false"></asp:Label></td>
                <td><asp:Label ID="LabelNo" runat="server" Visible="false"></asp:Label></td>
            </tr>
            <tr><td class="label">商品名称：</td><td><asp:TextBox ID="txName" runat="server" Width="300px"></asp:TextBox> *</td></tr>
            <tr><td class="label">计量单位：</td><td><asp:DropDownList ID="ddlutil" runat="server"></asp:DropDownList></td></tr>
            <tr>
                <td class="label">商品分类：</td>
                <td><asp:DropDownList ID="ddlClass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlClass_SelectedIndexChanged"></asp:DropDownList> 须选第三级分类</td>
            </tr>
            <tr><td class="label">品牌：</td><td><asp:DropDownList ID="ddlpp" runat="server"></asp:DropDownList></td></tr>
            <tr>
                <td class="label">商品图片：</td>
                <td>
                    <asp:Panel ID="Panel1" runat="server">
                        <asp:TextBox ID="txImageUrl0" runat="server" Width="260px"></asp:TextBox> <cc1:UploadButton ID="upImageUr0" runat="server" TargetControl="txImageUrl0" /> *<br />
                        <asp:TextBox ID="txImageUrl1" runat="server" Width="260px"></asp:TextBox> <cc1:UploadButton ID="Uploadbutton1" runat="server" TargetControl="txImageUrl1" /><br />
                        <asp:TextBox ID="txImageUrl2" runat="server" Width="260px"></asp:TextBox> <cc1:UploadButton ID="Uploadbutton2" runat="server" TargetControl="txImageUrl2" /><br />
                        <asp:TextBox ID="txImageUrl3" runat="server" Width="260px"></asp:TextBox> <cc1:UploadButton ID="Uploadbutton3" runat="server" TargetControl="txImageUrl3" /><br />
                        <asp:TextBox ID="txImageUrl4" runat="server" Width="260px"></asp:TextBox> <cc1:UploadButton ID="Uploadbutton4" runat="server" TargetControl="txImageUrl4" />
                    </asp:Panel>
                </td>
            </tr>
            <tr><td class="label">市场价：</td><td><asp:TextBox ID="txscPrice" runat="server"></asp:TextBox> *</td></tr>
            <tr><td class="label">售价：</td><td><asp:TextBox ID="txShopPrice" runat="server"></asp:TextBox> *</td></tr>
            <tr><td class="label">库存：</td><td><asp:TextBox ID="txQuantity" runat="server"></asp:TextBox> *</td></tr>
            <tr>
                <td class="label">规格：</td>
                <td>
                    名称 <asp:TextBox ID="TextBox1" runat="server" Width="80px"></asp:TextBox>
                    值 <asp:TextBox ID="TextBox2" runat="server" Width="80px"></asp:TextBox>
                    数量 <asp:TextBox ID="TextBox3" runat="server" Width="50px"></asp:TextBox>
                    <asp:Button ID="Button1" runat="server" Text="添加规格" OnClick="Button1_Click" />
                    <asp:Repeater ID="rptParams" runat="server" OnItemCommand="rptParams_ItemCommand">
                        <ItemTemplate>
                            <div><%# Eval("ParamName") %>：<%# Eval("ParamValue") %>（<%# Eval("Nums") %>）
                                <asp:LinkButton ID="lnkDel" runat="server" CommandName="del" CommandArgument='<%# Eval("ID") %>'>删除</asp:LinkButton></div>
                        </ItemTemplate>
                    </asp:Repeater>
                </td>
            </tr>
            <tr>
                <td class="label">运费：</td>
                <td>
                    省份 <asp:TextBox ID="TextBox4" runat="server" Width="80px"></asp:TextBox>
                    运费 <asp:TextBox ID="TextBox5" runat="server" Width="60px"></asp:TextBox>
                    <asp:Button ID="btnAddyf" runat="server" Text="添加运费" OnClick="btnAddyf_Click" />
                    <asp:Repeater ID="rptPdv" runat="server" OnItemCommand="rptParams0_ItemCommand">
                        <ItemTemplate>
                            <div><%# Eval("Province") %>：<%# Eval("price") %>
                                <asp:LinkButton ID="lnkDel" runat="server" CommandName="del" CommandArgument='<%# Eval("ID") %>'>删除</asp:LinkButton></div>
                        </ItemTemplate>
                    </asp:Repeater>
                </td>
            </tr>
            <tr>
                <td class="label">属性：</td>
                <td>
                    <asp:CheckBox ID="chktj" runat="server" Text="推荐" />
                    <asp:CheckBox ID="chkrm" runat="server" Text="热卖" />
                    <asp:CheckBox ID="chktejia" runat="server" Text="特价" />
                    <asp:CheckBox ID="Chkhd" runat="server" Text="活动" />
                    <asp:CheckBox ID="chkIsNew" runat="server" Text="新品" />
                    <asp:CheckBox ID="chkIsTop" runat="server" Text="置顶" />
                    <asp:CheckBox ID="chkAudit" runat="server" Text="审核" />
                </td>
            </tr>
            <tr><td class="label">商品详情：</td><td><textarea id="Textarea1" runat="server" cols="60" rows="8"></textarea></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>

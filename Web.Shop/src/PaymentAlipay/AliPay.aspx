<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Pay.AliPay" %>
<form id="form1" runat="server"></form>

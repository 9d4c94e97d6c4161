<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.AgentS.Pay.AliPay" %>
<form id="form1" runat="server"></form>

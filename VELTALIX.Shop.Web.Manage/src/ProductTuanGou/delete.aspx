<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductTuanGou.delete" %>
<form id="form1" runat="server"></form>

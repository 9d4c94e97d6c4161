<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductProperty.delete" %>
<form id="form1" runat="server"></form>

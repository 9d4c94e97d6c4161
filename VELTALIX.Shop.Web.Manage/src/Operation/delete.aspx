<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Operation.delete" %>
<html><body><form id="form1" runat="server"></form></body></html>

<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Deliver.delete" %>
<html><body><form id="form1" runat="server"></form></body></html>

<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Template.delete" %>
<html><body><form id="form1" runat="server"></form></body></html>

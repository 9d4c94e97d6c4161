<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Function_Cms.delete" %>
<html><body><form id="form1" runat="server"></form></body></html>

<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.ArticleType.delete" %>
<html><body><form id="form1" runat="server"></form></body></html>

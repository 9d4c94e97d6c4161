<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentInfo.delete" %>
<html><body><form id="form1" runat="server"></form></body></html>

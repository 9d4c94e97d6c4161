<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Template.delete" %>

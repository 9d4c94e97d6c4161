<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Function_Cms.delete" %>

<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.AreaCN.delete" %>

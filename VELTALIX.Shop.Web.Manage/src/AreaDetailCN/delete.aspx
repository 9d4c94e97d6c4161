<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.AreaDetailCN.delete" %>

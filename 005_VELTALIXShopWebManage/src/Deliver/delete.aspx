<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Deliver.delete" %>

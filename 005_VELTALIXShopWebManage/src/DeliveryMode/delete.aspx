<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryMode.delete" %>

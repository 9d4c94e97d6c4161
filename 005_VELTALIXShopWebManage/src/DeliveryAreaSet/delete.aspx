<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryAreaSet.delete" %>

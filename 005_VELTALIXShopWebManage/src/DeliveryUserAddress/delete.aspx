<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryUserAddress.delete" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ReturnBonusOrders.AjaxDaily" %>

<%@ Application Inherits="VELTALIX.Shop.Web.Manage.Global" Language="C#" %>

<%@ Application Inherits="Web.Shop.Global" Language="C#" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Pay.Ali_notify_url" %>

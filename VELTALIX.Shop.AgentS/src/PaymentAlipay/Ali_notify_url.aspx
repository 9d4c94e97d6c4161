<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.AgentS.Pay.Ali_notify_url" %>

<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentInfo.delete" %>

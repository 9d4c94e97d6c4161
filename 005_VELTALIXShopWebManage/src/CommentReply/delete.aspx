<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentReply.delete" %>

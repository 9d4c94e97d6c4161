<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentForm.delete" %>

<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.ArticleType.delete" %>

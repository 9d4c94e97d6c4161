<%@ Control Language="C#" Inherits="Web.Shop.UserControls.PageAdv" %>
<div class="adv"><%= Web.Shop.Data.Default.GetIndexPro_Adv("1") %></div>

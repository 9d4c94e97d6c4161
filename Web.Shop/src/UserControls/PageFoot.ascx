<%@ Control Language="C#" Inherits="Web.Shop.UserControls.PageFoot" %>
<div class="foot">
    <a href="/Help.aspx">帮助中心</a><a href="/News.aspx">新闻</a><a href="/ShopList.aspx">商家</a><a href="/AgentBrand.aspx">代理品牌</a>
    <a href="/Agent.aspx">代理加盟</a><a href="/shanghu.aspx">商户入驻</a><a href="/Bonus.aspx">积分返利</a>
    <p>Copyright &copy; VELTALIX 商城</p>
</div>

namespace VELTALIX.Shop.Web.Manage.ProductAuction
{
    public partial class Show
    {
        protected global::System.Web.UI.WebControls.Label lblid;
        protected global::System.Web.UI.WebControls.Label lblauctionname;
        protected global::System.Web.UI.WebControls.Label lbldescription;
        protected global::System.Web.UI.WebControls.Label lblproductid;
        protected global::System.Web.UI.WebControls.Label lblproductname;
        protected global::System.Web.UI.WebControls.Label lblstarttime;
        protected global::System.Web.UI.WebControls.Label lblendtime;
        protected global::System.Web.UI.WebControls.Label lblprice;
        protected global::System.Web.UI.WebControls.Label lblpricerange;
        protected global::System.Web.UI.WebControls.Label lbldeposit;
        protected global::System.Web.UI.WebControls.Label lblputoutid;
        protected global::System.Web.UI.WebControls.Label lblputouttypeid;
    }
}

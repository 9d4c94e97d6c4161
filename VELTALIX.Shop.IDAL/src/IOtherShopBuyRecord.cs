namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 OtherShopBuyRecord
    /// </summary>
    public interface IOtherShopBuyRecord
    {
        int Add(Model.OtherShopBuyRecord model);
    }
}

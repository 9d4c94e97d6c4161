namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 OtherShop
    /// </summary>
    public interface IOtherShop
    {
        string GetName(int ID);
    }
}

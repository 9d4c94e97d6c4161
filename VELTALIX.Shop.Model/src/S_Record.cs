using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 推广返利记录（表 S_Record）；页面只读取列表，不使用实体属性
    /// </summary>
    [Serializable]
    public class S_Record
    {
    }
}

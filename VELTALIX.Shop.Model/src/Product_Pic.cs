/*
 * Serializable record for a product picture entry, tying its path string to Pic_CommID and a
 * UserID, with an operation time and type code.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品图片；Pic_Path 为以 | 分隔的图片路径
    /// </summary>
    [Serializable]
    public class Product_Pic
    {
        public int Pic_ID { get; set; }
        public string Pic_Number { get; set; }
        /// <summary>
        /// Split on '|' to get each path: "a.jpg|b.jpg" yields two pictures.
        /// </summary>
        public string Pic_Path { get; set; }
        public string Pic_SourceName { get; set; }
        public int Pic_CommID { get; set; }
        public DateTime Pic_Opratedatetime { get; set; }
        public int UserID { get; set; }
        public int Pic_Type { get; set; }
    }
}

/*
 * Serializable pricing record for one delivery company. Its price and weight fields are nullable
 * decimals, boundprice is a string, and flags such as arrivepay, isspecial and isused are ints.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 配送公司及运费规则
    /// </summary>
    [Serializable]
    public class Deliver
    {
        public int id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Nullable, so arithmetic lifts to null: inceptprice + addpriceladder is null whenever
        /// either one is null, and HasValue must be checked before reading Value.
        /// </summary>
        public decimal? inceptprice { get; set; }
        public decimal? inceptweight { get; set; }
        public int arrivepay { get; set; }
        public string description { get; set; }
        public decimal? addpriceladder { get; set; }
        public decimal? addweightladder { get; set; }
        public string boundprice { get; set; }
        public int isspecial { get; set; }
        public int isused { get; set; }
        public int putoutid { get; set; }
        public int putouttyid { get; set; }
        public int sort { get; set; }
    }
}

/*
 * Daily-return contract of three void steps. UpDayMoney takes a decimal bonus and a DateTime.
 */
using System;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnByDay
    /// </summary>
    public interface IReturnByDay
    {
        void UpDayMoney(decimal bonus, DateTime date);
        void UpStatus();
        void UpStars();
    }
}

/*
 * Describes one stored-value card type, with int flags for pass-back, fete-day and rest-day
 * handling and a decimal getDiscount.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 储值卡类型 (AddMonCdKdInfo)
    /// </summary>
    public class AddMonCdKdInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public int psbkSta { get; set; }
        public int feteDaySta { get; set; }
        public int restDaySta { get; set; }
        public decimal getDiscount { get; set; }
    }
}

/*
 * Defines a card type with number, Months and shouldPay stored independently; shouldPay is decimal
 * here, though MonCdKdInfo uses float.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 计次卡类型 (NumCdKdInfo)
    /// </summary>
    public class NumCdKdInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public int psbkSta { get; set; }
        public int feteDaySta { get; set; }
        public int restDaySta { get; set; }
        public int number { get; set; }
        public int Months { get; set; }
        public decimal shouldPay { get; set; }
    }
}

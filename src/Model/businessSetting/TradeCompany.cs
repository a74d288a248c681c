/*
 * Holds an account with decimal totals; leftMon, allAddMon and allPayMon are stored independently,
 * so this class enforces no balance equation between them.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 分销商 (TradeCompany)
    /// </summary>
    public class TradeCompany
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string address { get; set; }
        public decimal getDiscount { get; set; }
        public decimal allAddMon { get; set; }
        public decimal allPayMon { get; set; }
        public decimal leftMon { get; set; }
        public int discountReel { get; set; }
    }
}

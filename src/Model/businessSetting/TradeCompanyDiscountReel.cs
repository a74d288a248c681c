/*
 * Holds one voucher row; isUsed is an int rather than a bool, and endTime defaults to
 * DateTime.MinValue when not assigned.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 分销商体验券 (TradeCompanyDiscountReel)
    /// </summary>
    public class TradeCompanyDiscountReel
    {
        public string drCode { get; set; }
        public string tcCode { get; set; }
        public DateTime endTime { get; set; }
        public decimal discount { get; set; }
        public int isUsed { get; set; }
        public string userCode { get; set; }
        public string pcAdr { get; set; }
    }
}

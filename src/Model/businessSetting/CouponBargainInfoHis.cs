/*
 * Records one coupon sale in history, keyed by serialNum and tckCode. It holds a coupon-count
 * string, decimal Price and TotalMoney, a statDate and five message fields.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 优惠券售卖历史 (CouponBargainInfoHis)
    /// </summary>
    public class CouponBargainInfoHis
    {
        public string serialNum { get; set; }
        public string tckCode { get; set; }
        public string name { get; set; }
        public string CouponNum { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// TotalMoney is stored, not computed; CouponNum is a string, so multiplying Price by
        /// CouponNum would need parsing first.
        /// </summary>
        public decimal TotalMoney { get; set; }
        public DateTime statDate { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
        public string AddMsg4 { get; set; }
        public string AddMsg5 { get; set; }
    }
}

/*
 * Holds a numbered discount record as settable properties without logic; PrintTm is a non-nullable
 * DateTime, so an unset value reads as DateTime.MinValue rather than null.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 优惠券发放记录 (DiscountInfo)
    /// </summary>
    public class DiscountInfo
    {
        public int id { get; set; }
        public int DiscountRateID { get; set; }
        public string DiscountNumber { get; set; }
        public DateTime PrintTm { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
    }
}

/*
 * Carries one coupon transaction row as plain settable properties with no logic or validation;
 * unset values keep their defaults, which are null strings, zero numbers and DateTime.MinValue for
 * DealTime.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 优惠券临时记录 (CouponBargainInfoTemp)
    /// </summary>
    public class CouponBargainInfoTemp
    {
        public string serialNum { get; set; }
        public string tckCode { get; set; }
        public string name { get; set; }
        public int CouponNum { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Set on its own; nothing here keeps it equal to CouponNum times Price.
        /// </summary>
        public decimal TotalMoney { get; set; }
        public DateTime DealTime { get; set; }
        public int Time { get; set; }
        public int StatTag { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
        public string AddMsg4 { get; set; }
        public string AddMsg5 { get; set; }
        public int CouponId { get; set; }
        public int AddMonId { get; set; }
        public string Vipcardid { get; set; }
        public string ParkID { get; set; }
    }
}

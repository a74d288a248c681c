/*
 * Describes a coupon type through name, price, time, code, validity dates and status fields, all
 * settable with no behaviour, so no field is checked against another.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 优惠券类型 (CouponBscInfo)
    /// </summary>
    public class CouponBscInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public string SendCompany { get; set; }
        public decimal Price { get; set; }
        public int Time { get; set; }
        public string Addmsg2 { get; set; }
        /// <summary>
        /// Unlike Addmsg2, Addmsg4 and Addmsg5, this one is an int, so it defaults to 0 and cannot
        /// hold text.
        /// </summary>
        public int Addmsg3 { get; set; }
        public string Addmsg4 { get; set; }
        public string Addmsg5 { get; set; }
        public int rateId { get; set; }
        public string code { get; set; }
        public string DiscountID { get; set; }
        /// <summary>
        /// Nothing here requires StartTm to come before EndTm.
        /// </summary>
        public DateTime StartTm { get; set; }
        public DateTime EndTm { get; set; }
        public string Status { get; set; }
        public string Ctm { get; set; }
        public string typeC { get; set; }
        public string valueC { get; set; }
        public bool IsFreeAll { get; set; }
        public int TotalTime { get; set; }
    }
}

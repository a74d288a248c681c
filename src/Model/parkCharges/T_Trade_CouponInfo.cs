/*
 * Describes one coupon use as plain properties, pairing each coupon_ value with an actual_ value
 * of the same type: amount and discount as decimal, time as int. use_time and RelieveTm are
 * strings while c_time is a DateTime, so only c_time is typed as a date here. Nothing in the class
 * derives the actual_ values from the coupon_ ones.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 优惠券交易 T_Trade_CouponInfo (coupon use)
    /// </summary>
    public class T_Trade_CouponInfo
    {
        public string trans_serialNum { get; set; }
        public decimal actual_coupon_amount { get; set; }
        public int actual_coupon_time { get; set; }
        public decimal actual_coupon_discount { get; set; }
        public string serialNum { get; set; }
        public string parkId { get; set; }
        public string car_no { get; set; }
        public decimal coupon_amount { get; set; }
        public int coupon_time { get; set; }
        public decimal coupon_discount { get; set; }
        public int status { get; set; }
        public string use_time { get; set; }
        public string addmonId { get; set; }
        public string coupon_rateId { get; set; }
        public int DiscountType { get; set; }
        public int DisTimeType { get; set; }
        public int CanUseTmForFree { get; set; }
        public string MerchantName { get; set; }
        public string DiscountTypeName { get; set; }
        public string EmploymentsName { get; set; }
        public string RelieveTm { get; set; }
        public int id { get; set; }
        public int stattag { get; set; }
        public DateTime c_time { get; set; }
    }
}

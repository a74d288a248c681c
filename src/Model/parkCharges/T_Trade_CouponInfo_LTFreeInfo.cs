/*
 * Stores one long-term free record as plain properties. Every value except Status is a string,
 * including StartTm, EndTm and CTm, so this class does no date parsing and no range check.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 优惠信息扩展表 T_Trade_CouponInfo_LTFreeInfo (long-term free record)
    /// </summary>
    public class T_Trade_CouponInfo_LTFreeInfo
    {
        public string MerchantName { get; set; }
        public string DiscountTypeName { get; set; }
        public string EmploymentsName { get; set; }
        public string RelieveTm { get; set; }
        public string ParkId { get; set; }
        public string LTFreeID { get; set; }
        public string Car_no { get; set; }
        public string DiscountTypeID { get; set; }
        public string StartTm { get; set; }
        public string EndTm { get; set; }
        public string Merchant { get; set; }
        public int Status { get; set; }
        public string EmploymentsId { get; set; }
        public string CTm { get; set; }
    }
}

using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 优惠券与优惠信息绑定 T_Trade_CouponInfo_BscInfo (coupon to discount link)
    /// </summary>
    public class T_Trade_CouponInfo_BscInfo
    {
        public string serialNum { get; set; }
        public string T_PAK_DiscountInfoID { get; set; }
    }
}

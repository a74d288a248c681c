using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 优惠类型时间段 T_PAK_DiscountType_TimePoint (discount time window, from the cloud)
    /// </summary>
    public class T_PAK_DiscountType_TimePoint
    {
        public string T_PAK_DiscountTypeID { get; set; }
        public string ParkId { get; set; }
        public string S_TimePoint { get; set; }
        public string E_TimePoint { get; set; }
    }
}

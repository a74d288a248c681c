using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层T_Trade_CouponInfo
    /// </summary>
    public interface IT_Trade_CouponInfo
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层CouponBargainInfoTemp
    /// </summary>
    public interface ICouponBargainInfoTemp
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层CouponBargainInfoHis
    /// </summary>
    public interface ICouponBargainInfoHis
    {
    }
}

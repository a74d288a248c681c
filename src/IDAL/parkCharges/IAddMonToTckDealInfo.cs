using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层AddMonToTckDealInfo
    /// </summary>
    public interface IAddMonToTckDealInfo
    {
    }
}

using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层AddMonToTmpDealTemp
    /// </summary>
    public interface IAddMonToTmpDealTemp
    {
    }
}

using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层ForceOpenBanister
    /// </summary>
    public interface IForceOpenBanister
    {
    }
}

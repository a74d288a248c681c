using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层MonCdInOutInAreaInfoTemp
    /// </summary>
    public interface IMonCdInOutInAreaInfoTemp
    {
    }
}

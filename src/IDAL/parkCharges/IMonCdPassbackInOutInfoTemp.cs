using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层MonCdPassbackInOutInfoTemp
    /// </summary>
    public interface IMonCdPassbackInOutInfoTemp
    {
    }
}

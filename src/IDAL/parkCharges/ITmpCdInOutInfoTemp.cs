using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层TmpCdInOutInfoTemp
    /// </summary>
    public interface ITmpCdInOutInfoTemp
    {
    }
}

using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层TmpCdInOutInforTemp
    /// </summary>
    public interface ITmpCdInOutInforTemp
    {
    }
}

using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层PressInfo
    /// </summary>
    public interface IPressInfo
    {
    }
}

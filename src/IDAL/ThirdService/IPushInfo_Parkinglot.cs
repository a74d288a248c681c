using System;

namespace IDAL.ThirdService
{
    /// <summary>
    /// 接口层推送:停车场
    /// </summary>
    public interface IPushInfo_Parkinglot
    {
    }
}

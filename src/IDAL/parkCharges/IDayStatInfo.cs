using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层DayStatInfo
    /// </summary>
    public interface IDayStatInfo
    {
    }
}

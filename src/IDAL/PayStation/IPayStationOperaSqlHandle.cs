using System;

namespace IDAL.PayStation
{
    /// <summary>
    /// 接口层自助缴费机钱箱与找零
    /// </summary>
    public interface IPayStationOperaSqlHandle
    {
    }
}

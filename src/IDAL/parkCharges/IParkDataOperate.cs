using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层ParkDataOperate
    /// </summary>
    public interface IParkDataOperate
    {
    }
}

using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层ParkingNumberManage
    /// </summary>
    public interface IParkingNumberManage
    {
    }
}

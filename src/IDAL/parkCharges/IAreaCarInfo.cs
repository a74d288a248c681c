using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层AreaCarInfo
    /// </summary>
    public interface IAreaCarInfo
    {
    }
}

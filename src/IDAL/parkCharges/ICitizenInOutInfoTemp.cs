using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层CitizenInOutInfoTemp
    /// </summary>
    public interface ICitizenInOutInfoTemp
    {
    }
}

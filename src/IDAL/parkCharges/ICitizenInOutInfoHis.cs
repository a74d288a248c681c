using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层CitizenInOutInfoHis
    /// </summary>
    public interface ICitizenInOutInfoHis
    {
    }
}

using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层AllCdInfo
    /// </summary>
    public interface IAllCdInfo
    {
    }
}

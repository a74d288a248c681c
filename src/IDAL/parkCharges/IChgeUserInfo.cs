using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层ChgeUserInfo
    /// </summary>
    public interface IChgeUserInfo
    {
    }
}

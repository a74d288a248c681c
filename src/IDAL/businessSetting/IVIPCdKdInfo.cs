using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层VIPCdKdInfo
    /// </summary>
    public interface IVIPCdKdInfo
    {
    }
}

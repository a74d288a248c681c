using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层VIPCdBscInfo
    /// </summary>
    public interface IVIPCdBscInfo
    {
    }
}

using System;

namespace IDAL.ThirdService
{
    /// <summary>
    /// 接口层推送目的IP表 PushServerInfo
    /// </summary>
    public interface IPushServerInfo
    {
    }
}

using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 DevConnDevInfo (出入口设备)
    /// </summary>
    public interface IDevConnDevInfo
    {
    }
}

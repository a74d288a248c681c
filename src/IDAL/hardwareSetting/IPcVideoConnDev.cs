using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 PcVideoConnDev (PC与视频设备关联)
    /// </summary>
    public interface IPcVideoConnDev
    {
    }
}

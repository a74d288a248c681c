using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 PcInfo (PC工作站配置)
    /// </summary>
    public interface IPcInfo
    {
    }
}

using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 LedDevInfo (LED屏显示设置)
    /// </summary>
    public interface ILedDevInfo
    {
    }
}

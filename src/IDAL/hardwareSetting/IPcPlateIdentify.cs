using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 PcPlateIdentify (车牌识别摄像机)
    /// </summary>
    public interface IPcPlateIdentify
    {
    }
}

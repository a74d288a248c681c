using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层AddMonCdRateInfo
    /// </summary>
    public interface IAddMonCdRateInfo
    {
    }
}

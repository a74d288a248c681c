using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层RateInfoList2
    /// </summary>
    public interface IRateInfoList2SqlHandle
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层RateInfoList1
    /// </summary>
    public interface IRateInfoList1SqlHandle
    {
    }
}

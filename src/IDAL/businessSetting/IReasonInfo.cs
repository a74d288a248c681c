using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层ReasonInfo
    /// </summary>
    public interface IReasonInfo
    {
    }
}

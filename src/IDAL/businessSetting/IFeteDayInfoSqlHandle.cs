using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层FeteDayInfo
    /// </summary>
    public interface IFeteDayInfoSqlHandle
    {
    }
}

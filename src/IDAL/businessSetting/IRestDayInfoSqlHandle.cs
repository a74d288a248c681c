using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层RestDayInfo
    /// </summary>
    public interface IRestDayInfoSqlHandle
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层ICInitInfo
    /// </summary>
    public interface IICInitInfoSqlHandle
    {
    }
}

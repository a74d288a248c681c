using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层MonCdKdInfo
    /// </summary>
    public interface IMonCdKdInfoSqlHandle
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层AddMonCdKdInfo
    /// </summary>
    public interface IAddMonCdKdInfoSqlHandle
    {
    }
}

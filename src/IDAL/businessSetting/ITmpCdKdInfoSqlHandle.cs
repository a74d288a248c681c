using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层TmpCdKdInfo
    /// </summary>
    public interface ITmpCdKdInfoSqlHandle
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层NumCdKdInfo
    /// </summary>
    public interface INumCdKdInfoSqlHandle
    {
    }
}

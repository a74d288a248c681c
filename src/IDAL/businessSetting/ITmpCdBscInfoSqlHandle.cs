using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层TmpCdBscInfo
    /// </summary>
    public interface ITmpCdBscInfoSqlHandle
    {
    }
}

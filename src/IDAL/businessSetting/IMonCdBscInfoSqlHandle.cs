using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层MonCdBscInfo
    /// </summary>
    public interface IMonCdBscInfoSqlHandle
    {
    }
}

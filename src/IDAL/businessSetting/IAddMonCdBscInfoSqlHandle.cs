using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层AddMonCdBscInfo
    /// </summary>
    public interface IAddMonCdBscInfoSqlHandle
    {
    }
}

using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层NumCdBscInfo
    /// </summary>
    public interface INumCdBscInfoSqlHandle
    {
    }
}

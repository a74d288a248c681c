using System;

namespace IDAL.userInfoSetting
{
    /// <summary>
    /// 接口层 ParkPmtSqlHandle (权限类型)
    /// </summary>
    public interface IParkPmtSqlHandle
    {
    }
}

using System;

namespace IDAL.userInfoSetting
{
    /// <summary>
    /// 接口层 EmploymentsSqlHandle (操作员)
    /// </summary>
    public interface IEmploymentsSqlHandle
    {
    }
}

using System;

namespace IDAL.userInfoSetting
{
    /// <summary>
    /// 接口层 EmploymentPowInfo (用户权限)
    /// </summary>
    public interface IEmploymentPowInfo
    {
    }
}

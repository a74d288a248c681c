using System;

namespace IDAL.userInfoSetting
{
    /// <summary>
    /// 接口层 EmpRoleSqlHandle (角色)
    /// </summary>
    public interface IEmpRoleSqlHandle
    {
    }
}

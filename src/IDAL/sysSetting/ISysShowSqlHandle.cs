using System;

namespace IDAL.sysSetting
{
    /// <summary>
    /// 接口层 SysShowSqlHandle (系统显示设置)
    /// </summary>
    public interface ISysShowSqlHandle
    {
    }
}

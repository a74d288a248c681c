using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 CommunicateDevManagerSqlHandle (通信机管理)
    /// </summary>
    public interface ICommunicateDevManagerSqlHandle
    {
    }
}

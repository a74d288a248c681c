using System;

namespace IDAL.logs
{
    /// <summary>
    /// 接口层 LogsSqlHandle (日志记录)
    /// </summary>
    public interface ILogsSqlHandle
    {
    }
}

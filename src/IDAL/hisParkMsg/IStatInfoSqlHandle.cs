using System;

namespace IDAL.hisParkMsg
{
    /// <summary>
    /// 接口层 StatInfoSqlHandle (统计信息)
    /// </summary>
    public interface IStatInfoSqlHandle
    {
    }
}

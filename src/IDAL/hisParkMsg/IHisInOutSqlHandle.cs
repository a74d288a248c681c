using System;

namespace IDAL.hisParkMsg
{
    /// <summary>
    /// 接口层 HisInOutSqlHandle (历史出入记录)
    /// </summary>
    public interface IHisInOutSqlHandle
    {
    }
}

using System;

namespace IDAL.nowParkMsg
{
    /// <summary>
    /// 接口层 NowTckDealSqlHandle (在场临时票处理记录)
    /// </summary>
    public interface INowTckDealSqlHandle
    {
    }
}

using System;

namespace IDAL.nowParkMsg
{
    /// <summary>
    /// 接口层 NowCdDealSqlHandle (在场卡处理记录)
    /// </summary>
    public interface INowCdDealSqlHandle
    {
    }
}

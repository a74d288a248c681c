using System;

namespace IDAL.nowParkMsg
{
    /// <summary>
    /// 接口层 NowUserIOViewHandle (住户出入视图)
    /// </summary>
    public interface INowUserIOViewHandle
    {
    }
}

using System;

namespace IDAL.nowParkMsg
{
    /// <summary>
    /// 接口层 NowDealPhotoSqlHandleClient (实时数据处理)
    /// </summary>
    public interface INowDealPhotoSqlHandleClient
    {
    }
}

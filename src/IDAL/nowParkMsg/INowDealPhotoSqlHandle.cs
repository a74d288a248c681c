using System;

namespace IDAL.nowParkMsg
{
    /// <summary>
    /// 接口层 NowDealPhotoSqlHandle (实时处理图片)
    /// </summary>
    public interface INowDealPhotoSqlHandle
    {
    }
}

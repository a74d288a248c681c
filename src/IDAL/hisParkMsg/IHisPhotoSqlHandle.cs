using System;

namespace IDAL.hisParkMsg
{
    /// <summary>
    /// 接口层 HisPhotoSqlHandle (历史图片)
    /// </summary>
    public interface IHisPhotoSqlHandle
    {
    }
}

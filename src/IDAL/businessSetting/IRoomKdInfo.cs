using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层RoomKdInfo
    /// </summary>
    public interface IRoomKdInfo
    {
    }
}

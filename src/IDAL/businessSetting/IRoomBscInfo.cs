using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层RoomBscInfo
    /// </summary>
    public interface IRoomBscInfo
    {
    }
}

/*
 * Holds a room record as settable properties; roomStatus is a free-form string with no allowed
 * values defined here.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 房间 (RoomBscInfo)
    /// </summary>
    public class RoomBscInfo
    {
        public int id { get; set; }
        public int kd_id { get; set; }
        public string roomName { get; set; }
        public string roomStatus { get; set; }
    }
}

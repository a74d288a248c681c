/*
 * Holds a room type whose price and deposit are decimals, stored independently and not checked for
 * sign.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 房间类型 (RoomKdInfo)
    /// </summary>
    public class RoomKdInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public string devInfo { get; set; }
        public decimal price { get; set; }
        public decimal deposit { get; set; }
    }
}

/*
 * Holds one int count for a devAdr and denominationID pair.
 */
using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 设备当前各面额数量 (dev_now_info)
    /// </summary>
    public class dev_now_info
    {
        public string devAdr { get; set; }
        public string denominationID { get; set; }
        public int count { get; set; }
    }
}

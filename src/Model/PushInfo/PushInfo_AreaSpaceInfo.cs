/*
 * Pushes a park's per-area space list together with its own total and overSpace; nothing here
 * keeps those totals equal to the sums of the list.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:各区域车位
    /// </summary>
    public class PushInfo_AreaSpaceInfo
    {
        public string parkingId { get; set; }
        public AreaInfo[] list { get; set; }
        public int total { get; set; }
        public int overSpace { get; set; }
    }
}

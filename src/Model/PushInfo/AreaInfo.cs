/*
 * One element of PushInfo_AreaSpaceInfo.list, giving an area's total and free spaces.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:一个区域的总车位与空车位
    /// </summary>
    public class AreaInfo
    {
        public string areaId { get; set; }
        public int total { get; set; }
        public int overSpace { get; set; }
    }
}

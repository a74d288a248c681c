/*
 * Holds seven weekday strings plus ParkID and RestID; the weekday values are free-form, so no flag
 * format is enforced and unset days are null.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 休息日 (RestDayInfo)
    /// </summary>
    public class RestDayInfo
    {
        public string Sunday { get; set; }
        public string Monday { get; set; }
        public string Tuesday { get; set; }
        public string Wednesday { get; set; }
        public string Thursday { get; set; }
        public string Friday { get; set; }
        public string Saturday { get; set; }
        public string ParkID { get; set; }
        public string RestID { get; set; }
    }
}

/*
 * Holds per-weekday settings for one kd_id as seven strings plus LimDay and IsFreeHolidays; all
 * are free-form strings, so no format or flag value is enforced and unset ones are null.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 月卡限时信息 (MonCdLimitTmInfo)
    /// </summary>
    public class MonCdLimitTmInfo
    {
        public int kd_id { get; set; }
        public string Sunday { get; set; }
        public string Monday { get; set; }
        public string Tuesday { get; set; }
        public string Wednesday { get; set; }
        public string Thursday { get; set; }
        public string Friday { get; set; }
        public string Saturday { get; set; }
        public string LimDay { get; set; }
        public string IsFreeHolidays { get; set; }
        public string ParkID { get; set; }
    }
}

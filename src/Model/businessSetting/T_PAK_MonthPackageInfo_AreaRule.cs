/*
 * Holds one area rule that pairs each ID with a name string: rule, park, area, rate, holiday rate
 * and weekend rate. Nothing here keeps a name in step with its ID, and ParkType and Settle_tag are
 * plain ints.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 包月套餐区域规则 (moncdkdarearule)
    /// </summary>
    public class T_PAK_MonthPackageInfo_AreaRule
    {
        public string RuleId { get; set; }
        public string ParkId { get; set; }
        public string ParkName { get; set; }
        public string RuleName { get; set; }
        public string AreaId { get; set; }
        public string AreaName { get; set; }
        public int ParkType { get; set; }
        public int Settle_tag { get; set; }
        public string RateID { get; set; }
        public string RateName { get; set; }
        public string HolidayRateID { get; set; }
        public string HolidayRateName { get; set; }
        public string WeekEndRateID { get; set; }
        public string WeekEndRateName { get; set; }
    }
}

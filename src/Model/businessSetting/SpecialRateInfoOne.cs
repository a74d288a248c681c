/*
 * Holds a rule header as settable properties with no logic. It carries both an int rateOneID and a
 * string RateOneID; C# names are case-sensitive, so these are two separate members.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 特殊收费规则 (SpecialRateInfoOne)
    /// </summary>
    public class SpecialRateInfoOne
    {
        public int id { get; set; }
        public int rateOneID { get; set; }
        public string name { get; set; }
        public int freeTm { get; set; }
        public float fstDayMon { get; set; }
        public float thenDayMon { get; set; }
        public float promotion { get; set; }
        public int isForBuss { get; set; }
        public string RateOneID { get; set; }
        public int Status { get; set; }
        public string ParkID { get; set; }
    }
}

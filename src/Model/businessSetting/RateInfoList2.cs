/*
 * Holds one time-band row with base, additional and maximum time and money values, all settable
 * with no logic. bgnTm and overTm are strings, so no time format or ordering between them is
 * checked, and perOrder has no uniqueness rule here.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 收费规则时段明细 (RateInfoList2)
    /// </summary>
    public class RateInfoList2
    {
        public int id { get; set; }
        public int rate1_id { get; set; }
        public string bgnTm { get; set; }
        public string overTm { get; set; }
        public int baseTm { get; set; }
        public float baseMon { get; set; }
        public int addTm { get; set; }
        public float addMon { get; set; }
        public float maxMon { get; set; }
        public int isMaxMon { get; set; }
        public string RateOneID { get; set; }
        public int addTwoTm { get; set; }
        public float addTwoMon { get; set; }
        public int freeTime { get; set; }
        public int isForBuss { get; set; }
        public int perOrder { get; set; }
        public int addTm2 { get; set; }
        public float addMon2 { get; set; }
    }
}

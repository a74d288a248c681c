/*
 * Holds a rule's header values as settable properties with no calculation code; money fields are
 * float, and flags such as isMaxMon, isMutiTm and isForBuss are ints rather than bools, so any
 * integer can be stored.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 普通收费规则 (RateInfoList1)
    /// </summary>
    public class RateInfoList1
    {
        public int id { get; set; }
        public string name { get; set; }
        public int freeTm { get; set; }
        public float fstDayMon { get; set; }
        public float thenDayMon { get; set; }
        public float promotion { get; set; }
        public int isForBuss { get; set; }
        public int isMutiTm { get; set; }
        public float maxMon { get; set; }
        public int isMaxMon { get; set; }
        public string RateOneID { get; set; }
        public int Status { get; set; }
        public int freeTimeCalType { get; set; }
        public string timePoint { get; set; }
        public int calWithFirstPeriod { get; set; }
        public string ParkID { get; set; }
    }
}

/*
 * Defines a card type through pay amount, months, interval, rate, balance, LED text and date
 * fields; months, IntervalTm, st_tm and ov_tm are stored as given and not checked against each
 * other.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 月卡类型/包月套餐 (MonCdKdInfo)
    /// </summary>
    public class MonCdKdInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public int psbkSta { get; set; }
        public int feteDaySta { get; set; }
        public int restDaySta { get; set; }
        public float shouldPay { get; set; }
        public int months { get; set; }
        public int IntervalTm { get; set; }
        public string areaInfo { get; set; }
        public int PaytmType { get; set; }
        /// <summary>
        /// A string here, while TmpCdKdInfo and VIPCdKdInfo carry rateId as an int, so moving
        /// values between them needs parsing or formatting.
        /// </summary>
        public string RateId { get; set; }
        public string MonKdID { get; set; }
        public decimal LeftMon { get; set; }
        public decimal AlarmMon { get; set; }
        public float AllAddMon { get; set; }
        public string RowID { get; set; }
        public string ParkID { get; set; }
        public string LEDShow { get; set; }
        public string LEDVoice { get; set; }
        public int Status { get; set; }
        public int ClearTag { get; set; }
        public int Spaces { get; set; }
        public DateTime st_tm { get; set; }
        public DateTime ov_tm { get; set; }
    }
}

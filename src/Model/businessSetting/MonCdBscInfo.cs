/*
 * Holds a card record keyed by cdId and cdCode, with owner, vehicle, validity-date, in and out
 * status and balance fields. There are no methods, so dates, flags and balances are whatever the
 * caller assigns; unset DateTime fields read as DateTime.MinValue.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 月卡基本信息 (MonCdBscInfo)
    /// </summary>
    public class MonCdBscInfo
    {
        public string cdId { get; set; }
        public int kd_id { get; set; }
        public string cdCode { get; set; }
        public string name { get; set; }
        public string uIdCdNum { get; set; }
        public string phone { get; set; }
        public string uAddr { get; set; }
        public string carNum { get; set; }
        public string carType { get; set; }
        public string carColor { get; set; }
        public DateTime st_tm { get; set; }
        public DateTime ov_tm { get; set; }
        public DateTime lastDoTm { get; set; }
        public string outStatus { get; set; }
        public string inStatus { get; set; }
        /// <summary>
        /// A float, unlike LeftMon and AlarmMon, which are decimal; C# has no implicit conversion
        /// between the two, and float keeps about 7 significant digits, so 16777217 is stored as
        /// 16777216.
        /// </summary>
        public float allAddMon { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public int isOpen { get; set; }
        public int devTag { get; set; }
        public int cdTag { get; set; }
        public int isCheck { get; set; }
        public int Spaces { get; set; }
        public string orderId { get; set; }
        public string MonKdID { get; set; }
        public string ParkID { get; set; }
        public decimal LeftMon { get; set; }
        public decimal AlarmMon { get; set; }
        public DateTime CTime { get; set; }
        public DateTime MTime { get; set; }
        public DateTime DownTime { get; set; }
        public int Status { get; set; }
        public string addMonUserCode { get; set; }
    }
}

/*
 * Holds a card record with owner, vehicle, dates, status, a money total and a use count; allNum is
 * a plain int, so nothing here stops it from going below zero or keeps it in step with allAddMon.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 计次卡信息 (NumCdBscInfo)
    /// </summary>
    public class NumCdBscInfo
    {
        public string cdId { get; set; }
        public int kd_id { get; set; }
        public string cdCode { get; set; }
        public string name { get; set; }
        public string uIdCdNum { get; set; }
        public string phone { get; set; }
        public string uAddr { get; set; }
        public string carNum { get; set; }
        public DateTime st_tm { get; set; }
        public DateTime ov_tm { get; set; }
        public DateTime lastDoTm { get; set; }
        public string inStatus { get; set; }
        public string outStatus { get; set; }
        /// <summary>
        /// Decimal here but float in MonCdBscInfo, so the same-named field needs an explicit cast
        /// when values pass between the two.
        /// </summary>
        public decimal allAddMon { get; set; }
        public int allNum { get; set; }
        public int devTag { get; set; }
        public string carColor { get; set; }
        public string carType { get; set; }
        public int isOpen { get; set; }
        public int cdTag { get; set; }
    }
}

/*
 * Carries one monthly-card in/out record as plain properties. It has the in and out fields of
 * MonCdInOutInAreaInfoTemp plus payment fields such as shouldPay, realPay, payTag, deadline,
 * rateId and payTm. The class runs no code, so nothing ties realPay to shouldPay or checks that
 * outTm comes after inTm.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 月卡进出临时记录 MonCdInOutInfoTemp (monthly-card in/out)
    /// </summary>
    public class MonCdInOutInfoTemp
    {
        public string cdId { get; set; }
        public string serialNum { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public string inCarNo { get; set; }
        public int PaytmType { get; set; }
        public int Spaces { get; set; }
        public string ParkID { get; set; }
        public int id { get; set; }
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outDevAdr { get; set; }
        public string outUserCode { get; set; }
        public int leaveTm { get; set; }
        public int dealTag { get; set; }
        public int is_stat { get; set; }
        public string outCarNo { get; set; }
        public decimal shouldPay { get; set; }
        public decimal realPay { get; set; }
        public string remarks { get; set; }
        public int payTag { get; set; }
        /// <summary>
        /// deadline and payTm are non-nullable, so a record whose payment fields were never set
        /// holds DateTime.MinValue in both, not null.
        /// </summary>
        public DateTime deadline { get; set; }
        public int rateId { get; set; }
        public string payPcAdr { get; set; }
        public string cashierCode { get; set; }
        public DateTime payTm { get; set; }
    }
}

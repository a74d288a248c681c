/*
 * Holds one temporary-vehicle record as plain properties: in and out fields, payment fields, the
 * int flags dealTag, statTag, payTag, abnormal and depositTag, and the amounts deposit, ptickets,
 * discost and other. Every money value is decimal, and nothing here relates realPay to shouldPay
 * or to the other amounts. outTm, payTm and deadline are non-nullable, so any of them never set
 * holds DateTime.MinValue.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 临时车在场记录 (TmpCdInOutInfoTemp)
    /// </summary>
    public class TmpCdInOutInfoTemp
    {
        public int id { get; set; }
        /// <summary>
        /// The key is spelled cd_id here, while most other records in this folder use cdId.
        /// </summary>
        public string cd_id { get; set; }
        public string serialNum { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string phone { get; set; }
        public string inCarNo { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outCarNo { get; set; }
        public string outDevAdr { get; set; }
        public string outUserCode { get; set; }
        public int leaveTm { get; set; }
        public decimal shouldPay { get; set; }
        public decimal realPay { get; set; }
        public string cashierCode { get; set; }
        public DateTime payTm { get; set; }
        public string remarks { get; set; }
        public int dealTag { get; set; }
        public int statTag { get; set; }
        public string payPcAdr { get; set; }
        public int payTag { get; set; }
        public DateTime deadline { get; set; }
        public int rateId { get; set; }
        public int abnormal { get; set; }
        public int depositTag { get; set; }
        public decimal deposit { get; set; }
        public decimal ptickets { get; set; }
        public decimal discost { get; set; }
        public decimal other { get; set; }
        public string Households { get; set; }
        public string parkId { get; set; }
    }
}

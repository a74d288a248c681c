/*
 * Carries one temporary-card in/out record for pushing. It holds entry and exit details, a fee
 * breakdown, and cashier and payment data. Deposit, rate and deadline, household data, upload
 * flags and the remaining space complete it.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:临时卡进出记录 (PushInfo_TmpCdInOutInfoTemp_Cloud_XN)
    /// </summary>
    public class PushInfo_TmpCdInOutInfoTemp
    {
        public int id { get; set; }
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outCarNo { get; set; }
        public string outDevAdr { get; set; }
        public string outUserCode { get; set; }
        public int leaveTm { get; set; }
        /// <summary>
        /// shouldPay, realPay, ptickets, discost, other and deposit are separate decimals; nothing
        /// here derives realPay from the other amounts.
        /// </summary>
        public decimal shouldPay { get; set; }
        public decimal realPay { get; set; }
        public string cashierCode { get; set; }
        public DateTime payTm { get; set; }
        /// <summary>
        /// The card id is named cd_id here but cdId in PushInfo_MonCdInOutInfoTemp, so any mapping
        /// between the two must name each field.
        /// </summary>
        public string cd_id { get; set; }
        public string payPcAdr { get; set; }
        public string remarks { get; set; }
        public int payTag { get; set; }
        public int dealTag { get; set; }
        public int statTag { get; set; }
        public decimal deposit { get; set; }
        public int depositTag { get; set; }
        public int abnormal { get; set; }
        public int rateId { get; set; }
        public DateTime deadline { get; set; }
        public string serialNum { get; set; }
        public decimal ptickets { get; set; }
        public decimal discost { get; set; }
        public decimal other { get; set; }
        public string RoomNo { get; set; }
        public string HouseHolds { get; set; }
        /// <summary>
        /// Entry and exit uploads each have an int flag and a DateTime; an unset time reads as
        /// DateTime.MinValue.
        /// </summary>
        public int isInUpload { get; set; }
        public DateTime InUploadTm { get; set; }
        public int isOutUpload { get; set; }
        public DateTime OutUploadTm { get; set; }
        public string ParkID { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string phone { get; set; }
        public string inCarNo { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public int RemainSpace { get; set; }
    }
}

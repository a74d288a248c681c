/*
 * Carries one month-card in/out record for pushing. Each side has its time, picture, plate, device
 * and user. The record adds payment amounts, upload flags and the remaining space, tied together
 * by serialNum and ParkID.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:月卡进出记录 (PushInfo_MonCdInOutInfoTemp_Cloud_XN)
    /// </summary>
    public class PushInfo_MonCdInOutInfoTemp
    {
        public int id { get; set; }
        /// <summary>
        /// Every DateTime here is non-nullable; an unset time, such as an exit not yet filled in,
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outCarNo { get; set; }
        public string outDevAdr { get; set; }
        public string outUserCode { get; set; }
        public int leaveTm { get; set; }
        public int dealTag { get; set; }
        public int statTag { get; set; }
        public decimal shouldPay { get; set; }
        public decimal realPay { get; set; }
        public string cdId { get; set; }
        public string remarks { get; set; }
        public string RoomNo { get; set; }
        /// <summary>
        /// isInUpload and isOutUpload are int flags, each paired with its own upload time, so entry
        /// and exit uploads are tracked separately.
        /// </summary>
        public int isInUpload { get; set; }
        public DateTime InUploadTm { get; set; }
        public int isOutUpload { get; set; }
        public DateTime OutUploadTm { get; set; }
        public string serialNum { get; set; }
        public string ParkID { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string inCarNo { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public int RemainSpace { get; set; }
    }
}

/*
 * Holds one count-card in/out record as plain properties, with the same fields as
 * NumCdInOutInAreaInfoTemp in a different order. It has no ParkID and no payment fields, and an
 * unset outTm reads as DateTime.MinValue.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 次卡进出临时记录 NumCdInOutInfoTemp (count-card in/out)
    /// </summary>
    public class NumCdInOutInfoTemp
    {
        public string cdId { get; set; }
        public string serialNum { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public string outUserCode { get; set; }
        public string inCarNo { get; set; }
        public int id { get; set; }
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outDevAdr { get; set; }
        public int leaveTm { get; set; }
        public int dealTag { get; set; }
        public int statTag { get; set; }
        public string outCarNo { get; set; }
    }
}

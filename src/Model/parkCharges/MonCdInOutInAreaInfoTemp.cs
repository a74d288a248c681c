/*
 * Holds one monthly-card pass inside an area as settable properties with no logic. Each in-side
 * field has a matching out-side field. inTm and outTm are non-nullable DateTime and the tags are
 * int, so an out side that was never set reads as DateTime.MinValue and zero, not null.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 月卡内场进出临时记录 MonCdInOutInAreaInfoTemp (monthly-card inner-area in/out)
    /// </summary>
    public class MonCdInOutInAreaInfoTemp
    {
        public string cdId { get; set; }
        public string serialNum { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public string inCarNo { get; set; }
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
    }
}

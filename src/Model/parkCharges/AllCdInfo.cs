using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 车辆/卡片总信息 (AllCdInfo)
    /// </summary>
    public class AllCdInfo
    {
        /// <summary>
        /// Holds one card's master record: its id and plate, integer kind and state flags, the
        /// park, start and end times, check-in and check-out times with a day count, an expected
        /// time, a room and a remark.
        /// </summary>
        public string cdId { get; set; }
        public int cdKdTag { get; set; }
        public int devTag { get; set; }
        public int isOpen { get; set; }
        /// <summary>
        /// isDown is a string, while the other is- flags are ints.
        /// </summary>
        public string isDown { get; set; }
        public int isCheck { get; set; }
        public int cdTag { get; set; }
        public string ParkID { get; set; }
        public string plateNum { get; set; }
        public int kd_id { get; set; }
        public DateTime st_tm { get; set; }
        public DateTime ov_tm { get; set; }
        public DateTime CheckInTm { get; set; }
        public DateTime CheckOutTm { get; set; }
        public int CheckDays { get; set; }
        public string AddMsg { get; set; }
        public DateTime ExpectTm { get; set; }
        public string RoomNo { get; set; }
        public string Remark { get; set; }
    }
}

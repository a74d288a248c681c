/*
 * Models one parking-lot blacklist row keyed by BlackID and CarkitNo and scoped to a lot and an
 * area. It carries string times, nullable status codes and eight photo fields.
 */
using System;

namespace PMS.Model.Park_Carkit
{
    /// <summary>
    /// 车场黑名单 (T_PAK_CarkitBlackList)
    /// </summary>
    public class T_PAK_CarkitBlackList
    {
        public string BlackID { get; set; }
        public string CarkitNo { get; set; }
        public string ParkinglotID { get; set; }
        public string ParkingAreaID { get; set; }
        public string OpreateUser { get; set; }
        /// <summary>
        /// Every time in this class is a string, so no format and no ordering is enforced among
        /// CTime_S, CTime_E, begin_Time and end_Time.
        /// </summary>
        public string CTime_S { get; set; }
        public string CTime_E { get; set; }
        public string CTime { get; set; }
        public string MTime { get; set; }
        /// <summary>
        /// Status, check_status and Addmsg1 are nullable longs, so an unset column stays null
        /// instead of becoming 0.
        /// </summary>
        public long? Status { get; set; }
        public string SpecialClass { get; set; }
        public string Remark { get; set; }
        public string Extend1 { get; set; }
        public string Extend2 { get; set; }
        public string Extend3 { get; set; }
        public string begin_Time { get; set; }
        public string end_Time { get; set; }
        public string record_id { get; set; }
        public string identity_photo_face { get; set; }
        public string identity_photo_back { get; set; }
        public string driving_photo_face { get; set; }
        public string driving_photo_back { get; set; }
        public string driver_photo_face { get; set; }
        public string driver_photo_back { get; set; }
        public string disable_photo_face { get; set; }
        public string disable_photo_back { get; set; }
        public long? check_status { get; set; }
        public long? Addmsg1 { get; set; }
    }
}

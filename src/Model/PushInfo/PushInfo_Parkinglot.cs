/*
 * Describes one parking lot for pushing. It holds identity and name, space counts, contact and
 * location data, and server address and heartbeat settings. Images, opening hours and in/out
 * counts complete it.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:停车场 (PushInfo_T_PAK_Parkinglot_Cloud_XN)
    /// </summary>
    public class PushInfo_Parkinglot
    {
        public int ID { get; set; }
        public int Status { get; set; }
        public int Grade { get; set; }
        public DateTime CTime { get; set; }
        public DateTime MTime { get; set; }
        public int TotalSpace { get; set; }
        /// <summary>
        /// TotalSpace and SurplusSpace are independent ints; nothing here checks SurplusSpace
        /// against TotalSpace.
        /// </summary>
        public int SurplusSpace { get; set; }
        public string Account { get; set; }
        public int Redpackets { get; set; }
        public string ParkinglotID { get; set; }
        public string Extend1 { get; set; }
        public string Extend2 { get; set; }
        public string Extend3 { get; set; }
        public string Extend4 { get; set; }
        public string Extend5 { get; set; }
        public string LocalServerIP { get; set; }
        /// <summary>
        /// LocalServerPort is a string, not an int, so it needs parsing before it is used as a port
        /// number.
        /// </summary>
        public string LocalServerPort { get; set; }
        public DateTime LastCommTime { get; set; }
        public int HeartbeatInterval { get; set; }
        public DateTime UpDownTime { get; set; }
        public int DataStatus { get; set; }
        public string FeteDayID { get; set; }
        public string ParkinglotName { get; set; }
        public string RestDayID { get; set; }
        /// <summary>
        /// Images is a raw byte array carried as is; this class records no image format.
        /// </summary>
        public byte[] Images { get; set; }
        public int District { get; set; }
        public int CityID { get; set; }
        public int ProvinceID { get; set; }
        public string Address { get; set; }
        public string TEL { get; set; }
        public string Mobile { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Longitude and Latitude are decimals with no range check here.
        /// </summary>
        public decimal Longitude { get; set; }
        public decimal Latitude { get; set; }
        public string DistrictName { get; set; }
        public string CityName { get; set; }
        public string ProvinceName { get; set; }
        /// <summary>
        /// StartTm and EndTm are strings, unlike the DateTime CTime and MTime, so their format is
        /// left to callers.
        /// </summary>
        public string StartTm { get; set; }
        public string EndTm { get; set; }
        public int InNum { get; set; }
        public int OutNum { get; set; }
    }
}

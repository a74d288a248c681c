/*
 * Describes one self-service pay station: its identity, IP, area and park, integer timing values
 * and status flags, and hardware status kept as free text.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 自助缴费机 (PayStation)
    /// </summary>
    public class PayStation
    {
        public string Name { get; set; }
        public string SerialNumber { get; set; }
        public string Type { get; set; }
        public string ParkingAreaID { get; set; }
        /// <summary>
        /// Plain ints with no unit fixed here; each defaults to zero.
        /// </summary>
        public int HeartbeatInterval { get; set; }
        public int LeaveTm { get; set; }
        public string PayStationID { get; set; }
        public int DelState { get; set; }
        public int IsCenter { get; set; }
        public string DevIP { get; set; }
        public string ParkInfoID { get; set; }
        public int State { get; set; }
        public string HardwareStatus { get; set; }
    }
}

/*
 * Describes one device through area and devWay identity, linked tckDevAdr and cdDevAdr addresses,
 * camera connection details and host names. There is no logic, so none of the IP, address or
 * status fields are validated here.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 出入口设备 (DevConnDevInfo)
    /// </summary>
    public class DevConnDevInfo
    {
        /// <summary>
        /// An int, while ParkingAreaID is a string; nothing here keeps the two in step, and
        /// devStatus and Status are likewise separate ints.
        /// </summary>
        public int AreaId { get; set; }
        public int devwayId { get; set; }
        public string areaName { get; set; }
        public string devAdr { get; set; }
        public string devName { get; set; }
        public string devWay { get; set; }
        public int devStatus { get; set; }
        public string tckDevAdr { get; set; }
        public string cdDevAdr { get; set; }
        public int areaKd1_id { get; set; }
        public string ParkingAreaID { get; set; }
        public string devTag { get; set; }
        public string ServerPC { get; set; }
        public string ClientPC { get; set; }
        public int Status { get; set; }
        public string AlarmIP { get; set; }
        public string BackUpCameraIP { get; set; }
        public string ETCIP { get; set; }
        public string HealthCode_Id { get; set; }
        public string cameraType { get; set; }
        public string cameraUserName { get; set; }
        public string cameraPassword { get; set; }
        public string ParkID { get; set; }
        public string CameraSerialno { get; set; }
        public string callIp { get; set; }
        public string InternetModuleIp { get; set; }
    }
}

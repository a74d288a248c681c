/*
 * Links a camera, by video code, serial number, IP and device address, to a park, with integer
 * status and camera type and a free message.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 车牌识别摄像机 (PcPlateIdentify)
    /// </summary>
    public class PcPlateIdentify
    {
        public int id { get; set; }
        public string videoCode { get; set; }
        public string devAdr { get; set; }
        public string devIP { get; set; }
        public string msg { get; set; }
        public string CameraSerialno { get; set; }
        public int status { get; set; }
        public string ParkID { get; set; }
        public int CameraType { get; set; }
    }
}

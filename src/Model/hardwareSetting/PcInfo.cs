/*
 * Configures one PC workstation: its address and name, the port names for each attached reader,
 * writer or display, integer mode flags, and the park it belongs to.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// PC工作站配置 (PcInfo)
    /// </summary>
    public class PcInfo
    {
        public string pcAdr { get; set; }
        public string pcName { get; set; }
        public int leaveTm { get; set; }
        public string LEDCom { get; set; }
        public string devCom { get; set; }
        public string scanCom { get; set; }
        public string createCdCom { get; set; }
        /// <summary>
        /// These are integer flags rather than bools, so this class does not rule out values other
        /// than 0 and 1.
        /// </summary>
        public int hasTckIn { get; set; }
        public string readCdCom { get; set; }
        public string readCdDev { get; set; }
        public int tckInOffline { get; set; }
        public int videoModel { get; set; }
        public string CreateRFIDCom { get; set; }
        public string ReadRFIDCom { get; set; }
        public string ReadCitizenCom { get; set; }
        public string ReadICCom { get; set; }
        public string ParkID { get; set; }
    }
}

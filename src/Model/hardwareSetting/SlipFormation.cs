/*
 * Defines a printed slip layout: title and two remark texts, bool switches for individual printed
 * items, the device type and target device address, and create and modify times.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 小票打印格式 (SlipFormation)
    /// </summary>
    public class SlipFormation
    {
        public int id { get; set; }
        public string slipID { get; set; }
        public string slipName { get; set; }
        public string sliptTitle { get; set; }
        public string slipRemark1 { get; set; }
        public string slipRemark2 { get; set; }
        /// <summary>
        /// The bools from here through needLogo are on/off switches, and all of them default to
        /// false in a new instance.
        /// </summary>
        public bool code { get; set; }
        public bool entryTm { get; set; }
        public bool payTm { get; set; }
        public bool expirationTm { get; set; }
        public bool shouldPay { get; set; }
        public bool realPay { get; set; }
        public bool change { get; set; }
        public bool retensionTm { get; set; }
        public bool needLogo { get; set; }
        public string devType { get; set; }
        /// <summary>
        /// CTime and MTime stay DateTime.MinValue until set.
        /// </summary>
        public DateTime CTime { get; set; }
        public DateTime MTime { get; set; }
        public string downDevAdr { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
        public int slipType { get; set; }
    }
}

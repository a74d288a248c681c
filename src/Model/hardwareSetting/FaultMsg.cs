/*
 * Records one device fault: the device address and name, the fault's type, name and details, the
 * DateTime it happened, and two spare text fields.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 设备故障信息 (FaultMsg)
    /// </summary>
    public class FaultMsg
    {
        public string DevAdr { get; set; }
        public string DevName { get; set; }
        public string FaultType { get; set; }
        public string FaultName { get; set; }
        public string FaultInfo { get; set; }
        public DateTime FaultTm { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
    }
}

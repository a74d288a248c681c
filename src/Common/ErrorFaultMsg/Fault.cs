/*
 * A plain holder for one fault record: five settable string properties with no checks, each null
 * until it is set.
 */
using System;

namespace PMS.Common.ErrorFaultMsg
{
    /// <summary>
    /// 设备故障信息 (FaultMsg)
    /// </summary>
    public class Fault
    {
        public string ModuleName { get; set; }
        public string FaultMsg { get; set; }
        public string SerialNum { get; set; }
        public string FaultType { get; set; }
        public string ParkID { get; set; }
    }
}

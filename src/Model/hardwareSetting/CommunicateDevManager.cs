/*
 * Holds devAdr, devIP and devType as strings; devIP is not parsed or validated.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 通信机管理 (CommunicateDevManager)
    /// </summary>
    public class CommunicateDevManager
    {
        public string devAdr { get; set; }
        public string devIP { get; set; }
        public string devType { get; set; }
    }
}

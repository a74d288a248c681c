/*
 * Logs one message between a source and a target address: the order data as text, the time, and an
 * integer upDownTag.
 */
using System;

namespace PMS.Model.logs
{
    /// <summary>
    /// 上下位机通讯记录 (UpOrDownInfoTemp)
    /// </summary>
    public class UpOrDownInfoTemp
    {
        public string srcAdr { get; set; }
        public string aimAdr { get; set; }
        public string orderData { get; set; }
        public DateTime doTm { get; set; }
        public int upDownTag { get; set; }
    }
}

/*
 * Describes one forced barrier opening: when it happened (doTm), the user code, the device
 * address, a picture reference, the reason and devTag.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:强制开闸记录 (PushInfo_ForceOpenBanister_XN)
    /// </summary>
    public class PushInfo_ForceOpenBanister
    {
        public int id { get; set; }
        public DateTime doTm { get; set; }
        public string userCode { get; set; }
        public string devAdr { get; set; }
        public string devPic { get; set; }
        public string openReason { get; set; }
        public string devTag { get; set; }
    }
}

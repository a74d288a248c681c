using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 强制开闸记录 ForceOpenBanister (forced barrier opening)
    /// </summary>
    public class ForceOpenBanister
    {
        public string userCode { get; set; }
        public string devAdr { get; set; }
        public string devPic { get; set; }
        public string openReason { get; set; }
    }
}

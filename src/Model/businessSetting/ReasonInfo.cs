/*
 * Holds a Reason text with its ReasonType, both strings that are null until set.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 原因 (ReasonInfo)
    /// </summary>
    public class ReasonInfo
    {
        public int id { get; set; }
        public string Reason { get; set; }
        public string ReasonType { get; set; }
    }
}

/*
 * Holds a card record as five strings, all null until set, with no status values defined here.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 会员卡 (VIPCdBscInfo)
    /// </summary>
    public class VIPCdBscInfo
    {
        public string cdId { get; set; }
        public string cdCode { get; set; }
        public string cdStatus { get; set; }
        public string Msg1 { get; set; }
        public string Msg2 { get; set; }
    }
}

/*
 * Defines a card type that keeps an int rateId and a separate string cloud_rateId; deposit is a
 * float.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 临时卡类型 (TmpCdKdInfo)
    /// </summary>
    public class TmpCdKdInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public int rateId { get; set; }
        public float deposit { get; set; }
        public string cloud_rateId { get; set; }
        public int Status { get; set; }
        public string MonKdID { get; set; }
        public int settle_tag { get; set; }
    }
}

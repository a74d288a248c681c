/*
 * Holds a card record with code, status and dates; st_tm and ov_tm are strings here, unlike the
 * DateTime fields of MonCdBscInfo, so no date format or ordering is checked.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 临时卡信息 (TmpCdBscInfo)
    /// </summary>
    public class TmpCdBscInfo
    {
        public string cdId { get; set; }
        public int kd_id { get; set; }
        public string cdCode { get; set; }
        public string cdStatus { get; set; }
        public int IsOpen { get; set; }
        public int cdTag { get; set; }
        public string st_tm { get; set; }
        public string ov_tm { get; set; }
        public string MonKdID { get; set; }
        public int Status { get; set; }
        public string ParkID { get; set; }
    }
}

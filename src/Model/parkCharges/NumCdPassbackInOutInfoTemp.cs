/*
 * Records one count-card event with the same properties as MonCdPassbackInOutInfoTemp: one time,
 * picture, plate and device per event, a userCode and an int statTag.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 次卡防潜回记录 NumCdPassbackInOutInfoTemp (count-card anti-passback log)
    /// </summary>
    public class NumCdPassbackInOutInfoTemp
    {
        public string cdId { get; set; }
        public string serialNum { get; set; }
        public DateTime dealTm { get; set; }
        public string dealPic { get; set; }
        public string dealCarNo { get; set; }
        public string dealDevAdr { get; set; }
        public string userCode { get; set; }
        public int statTag { get; set; }
    }
}

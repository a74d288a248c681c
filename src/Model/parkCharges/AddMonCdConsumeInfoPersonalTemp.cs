/*
 * Holds one in/out record for a card: entry and exit time, picture, plate, device and user code,
 * the integer leaveTm, the charged and paid amounts, and integer tags.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 个人自动添加账期临时记录 AddMonCdConsumeInfoPersonalTemp (personal auto-billing temp record)
    /// </summary>
    public class AddMonCdConsumeInfoPersonalTemp
    {
        public string cdId { get; set; }
        public string serialNum { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string inCarNo { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        public int id { get; set; }
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outCarNo { get; set; }
        public string outDevAdr { get; set; }
        public string outUserCode { get; set; }
        /// <summary>
        /// leaveTm is an int with no unit fixed here, and payMon and realPay are kept separately,
        /// so nothing forces them to match.
        /// </summary>
        public int leaveTm { get; set; }
        public decimal payMon { get; set; }
        public decimal realPay { get; set; }
        public string remarks { get; set; }
        public string payPcAdr { get; set; }
        public int dealTag { get; set; }
        public int statTag { get; set; }
        public int isPerson { get; set; }
    }
}

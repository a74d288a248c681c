/*
 * Summarises a shift for one user: login and change times, the total paid, and per-kind deal
 * count, park time, deposit and paid amount, plus extra string and int fields.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 储值卡交班信息 (ChgeTmpUserInfo)
    /// </summary>
    public class ChgeTmpUserInfo
    {
        public DateTime loginTm { get; set; }
        public DateTime chgeTm { get; set; }
        public string userCode { get; set; }
        public decimal AllRealPay { get; set; }
        public string tmpKd { get; set; }
        public int tmpDealNum { get; set; }
        public int tmpParkTm { get; set; }
        public decimal tmpDeposit { get; set; }
        public decimal tmpRealpay { get; set; }
        public string tmpAddmsg { get; set; }
        public int tmpAddmsg1 { get; set; }
    }
}

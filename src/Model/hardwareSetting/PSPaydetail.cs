/*
 * Holds one payment at a self-service pay station: the trading id and time, the due, paid and
 * change amounts, and per-denomination integer tallies. The class only stores values and computes
 * no total from the tallies.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 自助缴费机支付明细 (PSPayDetil)
    /// </summary>
    public class PSPaydetail
    {
        public string PSPayDetailID { get; set; }
        public string TradingID { get; set; }
        public DateTime PayTm { get; set; }
        public decimal ShouldPay { get; set; }
        public decimal RealPay { get; set; }
        /// <summary>
        /// Stored on its own; nothing here keeps OddChange equal to RealPay minus ShouldPay.
        /// </summary>
        public decimal OddChange { get; set; }
        public int R_Bill1 { get; set; }
        public int R_Bill5 { get; set; }
        public int R_Bill10 { get; set; }
        public int R_Bill20 { get; set; }
        public int R_Bill50 { get; set; }
        public int R_Bill100 { get; set; }
        public int R_Bill500 { get; set; }
        public int R_Coin1 { get; set; }
        public int R_Coin05 { get; set; }
        /// <summary>
        /// The C_ group parallels the R_ group, but it has no 500 entry and lists coins before
        /// bills.
        /// </summary>
        public int C_Coin1 { get; set; }
        public int C_Coin05 { get; set; }
        public int C_Bill1 { get; set; }
        public int C_Bill5 { get; set; }
        public int C_Bill10 { get; set; }
        public int C_Bill20 { get; set; }
        public int C_Bill50 { get; set; }
        public int C_Bill100 { get; set; }
        public int PayMode { get; set; }
        public string PayAdress { get; set; }
        public int ChargeMode { get; set; }
        public int DataStatus { get; set; }
        public DateTime UpDownTime { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
    }
}

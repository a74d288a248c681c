/*
 * Holds per-paystation counts of money taken in, keyed by PayStationID: six CashIn fields and two
 * CoinIn fields. It adds CashIn_100, which the change table lacks.
 */
using System;

namespace PMS.Model.PayStation
{
    /// <summary>
    /// 设备临时循环金额明细 (paystation_now_receivecash)
    /// </summary>
    public class paystation_now_receivecash
    {
        public string PayStationID { get; set; }
        public int CashIn_1 { get; set; }
        public int CashIn_5 { get; set; }
        public int CashIn_10 { get; set; }
        public int CashIn_20 { get; set; }
        public int CashIn_50 { get; set; }
        public int CashIn_100 { get; set; }
        public int CoinIn_1 { get; set; }
        public int CoinIn_5 { get; set; }
    }
}

/*
 * Holds per-paystation counts of change given out, keyed by PayStationID: five CashOut note fields
 * and two CoinOut fields, laid out like paystation_now_receivecash.
 */
using System;

namespace PMS.Model.PayStation
{
    /// <summary>
    /// 设备临时换零金额明细 (paystation_now_changecash)
    /// </summary>
    public class paystation_now_changecash
    {
        public string PayStationID { get; set; }
        public int CashOut_1 { get; set; }
        public int CashOut_5 { get; set; }
        public int CashOut_10 { get; set; }
        public int CashOut_20 { get; set; }
        public int CashOut_50 { get; set; }
        public int CoinOut_1 { get; set; }
        public int CoinOut_5 { get; set; }
    }
}

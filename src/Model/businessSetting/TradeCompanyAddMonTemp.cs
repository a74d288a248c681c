/*
 * Holds one top-up row; addMon, presentPay and realPay are separate decimals with no relation
 * enforced, and statTag is a plain int.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 分销商充值记录 (TradeCompanyAddMonTemp)
    /// </summary>
    public class TradeCompanyAddMonTemp
    {
        public string tcCode { get; set; }
        public decimal addMon { get; set; }
        public decimal presentPay { get; set; }
        public decimal realPay { get; set; }
        public string cashierCode { get; set; }
        public string payPcAdr { get; set; }
        public int statTag { get; set; }
    }
}

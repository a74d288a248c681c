/*
 * Describes one currency with its id, name and symbol, a decimal exchange rate, a major-currency
 * flag, three spare string fields and a device address.
 */
using System;

namespace PMS.Model.CurrencyInfo
{
    /// <summary>
    /// 币种 (Currency)
    /// </summary>
    public class Currency2
    {
        public string currencyID { get; set; }
        public string currencyName { get; set; }
        public string currencySymbol { get; set; }
        /// <summary>
        /// Decimal keeps the rate in base ten for money conversion; nothing here limits it, so zero
        /// or negative values pass through.
        /// </summary>
        public decimal exchangeRate { get; set; }
        public bool isMajor { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
        public string devDownAdr { get; set; }
    }
}

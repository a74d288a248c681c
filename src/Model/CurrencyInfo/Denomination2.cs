/*
 * Describes one denomination linked to a currency through currencyId, with its value as a decimal
 * and an isAvailable flag.
 */
using System;

namespace PMS.Model.CurrencyInfo
{
    /// <summary>
    /// 面额 (Denomination)
    /// </summary>
    public class Denomination2
    {
        public string denominationID { get; set; }
        public string currencyId { get; set; }
        public string type { get; set; }
        public string currencyType { get; set; }
        /// <summary>
        /// The face value is a non-nullable decimal, so an unset value reads as 0.
        /// </summary>
        public decimal denomination { get; set; }
        public bool isAvailable { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
    }
}

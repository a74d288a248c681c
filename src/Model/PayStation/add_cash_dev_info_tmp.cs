/*
 * Records a cash-note deposit for the device named by DevAdr, with one int count per note field
 * and the deal amount as a decimal.
 */
using System;

namespace PMS.Model.PayStation
{
    /// <summary>
    /// 纸币进钞临时表 (add_cash_dev_info_tmp)
    /// </summary>
    public class add_cash_dev_info_tmp
    {
        public string UCode { get; set; }
        public string DevAdr { get; set; }
        public int Yuan_1 { get; set; }
        public int Yuan_5 { get; set; }
        public int Yuan_10 { get; set; }
        public int Yuan_20 { get; set; }
        public int Yuan_50 { get; set; }
        public int Yuan_100 { get; set; }
        /// <summary>
        /// DealMon is stored on its own; nothing here keeps it equal to the counts multiplied by
        /// their face values.
        /// </summary>
        public decimal DealMon { get; set; }
        public string Add_msg { get; set; }
    }
}

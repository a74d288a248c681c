/*
 * Records a coin deposit for a device: two int coin counts, a decimal DealMon and a free-text
 * Add_msg, keyed by UCode and DevAdr.
 */
using System;

namespace PMS.Model.PayStation
{
    /// <summary>
    /// 硬币进钞临时表 (add_coin_dev_info_tmp)
    /// </summary>
    public class add_coin_dev_info_tmp
    {
        public string UCode { get; set; }
        public string DevAdr { get; set; }
        public int Jiao_5 { get; set; }
        public int Yuan_1 { get; set; }
        public decimal DealMon { get; set; }
        public string Add_msg { get; set; }
    }
}

/*
 * Holds one refill record with a separate int count field for each of yuan_1, yuan_5, yuan_10,
 * yuan_20, yuan_50 and yuan_100; dealMon is set on its own, so this class does not derive it from
 * those counts.
 */
using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 找零加钞临时表 (add_mon_to_cash_out_dev_info_tmp)
    /// </summary>
    public class add_mon_to_cash_out_dev_info_tmp
    {
        public int id { get; set; }
        public string uCode { get; set; }
        public string devAdr { get; set; }
        public int yuan_1 { get; set; }
        public int yuan_5 { get; set; }
        public int yuan_10 { get; set; }
        public int yuan_20 { get; set; }
        public int yuan_50 { get; set; }
        public int yuan_100 { get; set; }
        public DateTime dealTm { get; set; }
        public decimal dealMon { get; set; }
        public string Add_msg { get; set; }
    }
}

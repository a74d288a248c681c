/*
 * Records a coin-box clearing: int counts for coins in, JiaoOut and YuanOut counts for coins out,
 * a decimal DealMon and a Cleartag marker.
 */
using System;

namespace PMS.Model.PayStation
{
    /// <summary>
    /// 硬币钱箱清零临时表 (clear_coin_dev_info_tmp)
    /// </summary>
    public class clear_coin_dev_info_tmp
    {
        public string UCode { get; set; }
        public string DevAdr { get; set; }
        public int Jiao_5 { get; set; }
        public int Yuan_1 { get; set; }
        public int JiaoOut_5 { get; set; }
        public int YuanOut_1 { get; set; }
        public decimal DealMon { get; set; }
        public string Add_msg { get; set; }
        public int Cleartag { get; set; }
    }
}

/*
 * Defines a level with an integral range from StIntegral to EndIntegral; nothing here requires
 * StIntegral to be at most EndIntegral, and ExchangeInte and ExchangeMoney are plain ints.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 会员等级 (VIPCdKdInfo)
    /// </summary>
    public class VIPCdKdInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public int rateId { get; set; }
        public int StIntegral { get; set; }
        public int EndIntegral { get; set; }
        public string Msg1 { get; set; }
        public string Msg2 { get; set; }
        public int ExchangeInte { get; set; }
        public int ExchangeMoney { get; set; }
    }
}

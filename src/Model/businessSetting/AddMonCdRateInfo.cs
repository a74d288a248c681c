/*
 * Links a rate string to a card kind through AddMonKindID over an int span from StartTm to EndTm;
 * nothing checks their order.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 储值卡加价费率 (AddMonCdRateInfo)
    /// </summary>
    public class AddMonCdRateInfo
    {
        public int id { get; set; }
        public string AddMonKindID { get; set; }
        public int StartTm { get; set; }
        public int EndTm { get; set; }
        public string Rate { get; set; }
        public string AddMsg { get; set; }
    }
}

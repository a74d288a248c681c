/*
 * Carries one payment-detail row for pushing, linked by serialNum, cd_id and ParkID. It holds
 * decimal amounts, the paying user's code and extra message fields.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:缴费明细 (PushInfo_AddMonToTmpDealTemp_Cloud_TY)
    /// </summary>
    public class Push_PayDetailInfo
    {
        public int id { get; set; }
        public string ParkID { get; set; }
        public string serialNum { get; set; }
        public string cd_id { get; set; }
        public decimal addMonLater { get; set; }
        public decimal addMonReal { get; set; }
        public string addMonUserCode { get; set; }
        /// <summary>
        /// addMonTm is an int and AddMsg is a DateTime, unlike AddMsg1 to AddMsg5, which are
        /// strings.
        /// </summary>
        public int addMonTm { get; set; }
        public decimal ptickets { get; set; }
        public decimal discost { get; set; }
        public decimal other { get; set; }
        public string Remark { get; set; }
        public int StatTag { get; set; }
        public DateTime AddMsg { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
        public string AddMsg4 { get; set; }
        public string AddMsg5 { get; set; }
        /// <summary>
        /// AddMonChange is a separate decimal; nothing here computes it from the other amounts.
        /// </summary>
        public decimal AddMonChange { get; set; }
    }
}

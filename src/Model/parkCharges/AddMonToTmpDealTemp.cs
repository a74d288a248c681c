/*
 * Records one payment or top-up by card and serial number, with the decimal amounts addMonLater,
 * addMonReal, ptickets, discost, other and AddMonChange, the operator code, park and rate ids, and
 * spare text fields.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 缴费/充值记录 AddMonToTmpDealTemp (payment and top-up records)
    /// </summary>
    public class AddMonToTmpDealTemp
    {
        public string serialNum { get; set; }
        public string cd_id { get; set; }
        public decimal addMonLater { get; set; }
        public decimal addMonReal { get; set; }
        public string addMonUserCode { get; set; }
        /// <summary>
        /// addMonTm is an int while payTm is a DateTime, and AddMsg holds a DateTime even though
        /// the AddMsg1 to AddMsg5 fields are strings.
        /// </summary>
        public int addMonTm { get; set; }
        public int StatTag { get; set; }
        public string Remark { get; set; }
        public DateTime AddMsg { get; set; }
        public decimal ptickets { get; set; }
        public decimal discost { get; set; }
        public decimal other { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
        public string AddMsg4 { get; set; }
        public string AddMsg5 { get; set; }
        public string AddMonId { get; set; }
        public string ParkId { get; set; }
        public int id { get; set; }
        public decimal AddMonChange { get; set; }
        public int rateId { get; set; }
        public DateTime payTm { get; set; }
    }
}

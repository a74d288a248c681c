/*
 * Holds one citizen-card visit record with the same entry, exit and payment fields as
 * CitizenInOutInfoHis. Where the history class has statDate, this one has the integers dealTag and
 * statTag.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 市民卡进出临时记录 CitizenInOutInfoTemp (citizen-card in/out temp record)
    /// </summary>
    public class CitizenInOutInfoTemp
    {
        public string cd_id { get; set; }
        public string serialNum { get; set; }
        public DateTime inTm { get; set; }
        public string inPic { get; set; }
        public string phone { get; set; }
        public string inCarNo { get; set; }
        public string inDevAdr { get; set; }
        public string inUserCode { get; set; }
        /// <summary>
        /// id sits between the entry and exit fields here but comes first in the history class;
        /// mapping by name is unaffected.
        /// </summary>
        public int id { get; set; }
        public DateTime outTm { get; set; }
        public string outPic { get; set; }
        public string outCarNo { get; set; }
        public string outDevAdr { get; set; }
        public string outUserCode { get; set; }
        public int leaveTm { get; set; }
        public decimal shouldPay { get; set; }
        public decimal realPay { get; set; }
        public string cashierCode { get; set; }
        public DateTime payTm { get; set; }
        public string payPcAdr { get; set; }
        public string remarks { get; set; }
        /// <summary>
        /// Both tags default to zero.
        /// </summary>
        public int dealTag { get; set; }
        public int statTag { get; set; }
    }
}

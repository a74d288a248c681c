/*
 * Holds one count-card top-up as plain properties; shouldPay, realPay and PresentPay are decimal,
 * and the class computes none of them from the others.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 次卡充值记录 NumCdAddMonInfoTemp (count-card top-up)
    /// </summary>
    public class NumCdAddMonInfoTemp
    {
        public string cdId { get; set; }
        public DateTime doTm { get; set; }
        public decimal shouldPay { get; set; }
        public decimal realPay { get; set; }
        public decimal PresentPay { get; set; }
        public string cashierCode { get; set; }
        public string payPcAdr { get; set; }
        public int dealStyle { get; set; }
    }
}

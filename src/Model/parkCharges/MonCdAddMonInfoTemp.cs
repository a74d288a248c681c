/*
 * Records one card top-up: card id, time, due, paid and present amounts, cashier, workstation and
 * an integer dealStyle.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 月卡充值记录 MonCdAddMonInfoTemp (monthly-card top-up)
    /// </summary>
    public class MonCdAddMonInfoTemp
    {
        public string cdId { get; set; }
        public DateTime doTm { get; set; }
        /// <summary>
        /// These amounts are float, not decimal, so they can carry binary rounding error.
        /// </summary>
        public float shouldPay { get; set; }
        public float realPay { get; set; }
        public float PresentPay { get; set; }
        public string cashierCode { get; set; }
        public string payPcAdr { get; set; }
        public int dealStyle { get; set; }
    }
}

/*
 * Holds one row with the same fields as receive_cash_info_tmp; count and totalAmount are stored
 * independently, so their agreement depends on whoever fills the row.
 */
using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 硬币收款临时表 (receive_coin_info_tmp)
    /// </summary>
    public class receive_coin_info_tmp
    {
        public int Id { get; set; }
        public string receiveID { get; set; }
        public string uCode { get; set; }
        public string devAdr { get; set; }
        public string denominationID { get; set; }
        public int count { get; set; }
        public DateTime dealTm { get; set; }
        public decimal totalAmount { get; set; }
        public bool statTag { get; set; }
        /// <summary>
        /// A plain int; shiftNum, startShiftTm and endShiftTm are not checked against each other.
        /// </summary>
        public int shiftNum { get; set; }
        public DateTime startShiftTm { get; set; }
        public DateTime endShiftTm { get; set; }
        public DateTime moduleStartTm { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
        public string addMsg4 { get; set; }
        public string addMsg5 { get; set; }
    }
}

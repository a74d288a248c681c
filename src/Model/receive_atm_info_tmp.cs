/*
 * Keeps one card-terminal transaction as plain properties. dealMon is a double, unlike the decimal
 * amounts in the parkCharges records, and printSlip and Deal_tag are ints with no range set here.
 */
using System;

namespace PMS.Model
{
    /// <summary>
    /// ATM/银行卡终端交易临时记录 (Receive_Atm_Info_Tmp)
    /// </summary>
    public class receive_atm_info_tmp
    {
        public string devAdr { get; set; }
        public string serialNum { get; set; }
        public string cdKd { get; set; }
        public string cdNum { get; set; }
        public DateTime dealTm { get; set; }
        public double dealMon { get; set; }
        public int printSlip { get; set; }
        public int Deal_tag { get; set; }
        public string Deal_add_msg { get; set; }
        public string CardPlan { get; set; }
        public string EntryMode { get; set; }
        public string CardBin { get; set; }
    }
}

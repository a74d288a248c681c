/*
 * Holds one UnionPay card transaction. Card, date, time, trace, batch and reference numbers are
 * strings. Amount is the only decimal, and AddMonId links the transaction to a payment record.
 */
using System;

namespace PMS.Model.PayStation
{
    /// <summary>
    /// 银联交易信息 (Unionpayinfo)
    /// </summary>
    public class Unionpayinfo
    {
        public string TerminalNumber { get; set; }
        public string IssName { get; set; }
        public string CardType { get; set; }
        public string CardNumber { get; set; }
        public string TransDate { get; set; }
        public string TransTime { get; set; }
        public string TransType { get; set; }
        public string AuthNumber { get; set; }
        /// <summary>
        /// Amount is a decimal, while BankCharge, ReturnCharge, AccountAmount and Tips are strings,
        /// so only Amount can be summed without parsing.
        /// </summary>
        public decimal Amount { get; set; }
        public string Tips { get; set; }
        public string Period { get; set; }
        public string BankCharge { get; set; }
        public string ReturnCharge { get; set; }
        public string AccountAmount { get; set; }
        public string PosTraceNumber { get; set; }
        public string BatchNumber { get; set; }
        public string Acquirer { get; set; }
        public string Account { get; set; }
        public string OrderNo { get; set; }
        public string DeskNo { get; set; }
        public string PosNo { get; set; }
        public string ReferenceNo { get; set; }
        /// <summary>
        /// AddMonId is an int, so an unset link reads as 0.
        /// </summary>
        public int AddMonId { get; set; }
    }
}

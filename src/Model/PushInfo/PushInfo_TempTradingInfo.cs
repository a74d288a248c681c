/*
 * Carries one temporary trading record for pushing, keyed by TradingInfoID and ParkID. It holds
 * amounts, payment mode and user, and status tags. Backup and delete markers, payment references
 * and in, pay and out times complete it.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:临时交易记录 (TempTradingInfo)
    /// </summary>
    public class PushInfo_TempTradingInfo
    {
        public int ID { get; set; }
        /// <summary>
        /// RealPay, OddChange, Allpay and ShouldPay are separate decimals; no relation among them
        /// is enforced here.
        /// </summary>
        public decimal RealPay { get; set; }
        public decimal OddChange { get; set; }
        public string PayAddress { get; set; }
        public string PayMode { get; set; }
        public string PayUser { get; set; }
        public int PayState { get; set; }
        public int DealTag { get; set; }
        public int StatTag { get; set; }
        public string Remark { get; set; }
        public string DiscountID { get; set; }
        public string TradingInfoID { get; set; }
        public decimal Allpay { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
        public int IsChecked { get; set; }
        /// <summary>
        /// DataStatus is a string here, whereas PushInfo_Parkinglot and PushServerInfo hold
        /// DataStatus as an int.
        /// </summary>
        public string DataStatus { get; set; }
        public DateTime UpDownInTime { get; set; }
        public DateTime UpDownPayTime { get; set; }
        public DateTime UpDownOutTime { get; set; }
        public int IsBackUp { get; set; }
        public string ParkID { get; set; }
        /// <summary>
        /// BackUpTime and DoDeleteTime are ints, not DateTimes, unlike the UpDown times above.
        /// </summary>
        public int BackUpTime { get; set; }
        public int IsDoDelete { get; set; }
        public int DoDeleteTime { get; set; }
        public string AliPayNo { get; set; }
        public string WeChatNo { get; set; }
        public string ParkLockNum { get; set; }
        public DateTime InTm { get; set; }
        public DateTime PayTm { get; set; }
        public DateTime OutTm { get; set; }
        public int LeaveTm { get; set; }
        public decimal ShouldPay { get; set; }
    }
}

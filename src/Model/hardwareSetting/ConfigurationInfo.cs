/*
 * Holds machine-wide settings as one flat object: warn and alarm thresholds per coin and note
 * value, display text, mail settings and several addmsg slots. It has no logic, so nothing checks
 * that a Warn level sits on the correct side of its Alarm level.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 自助缴费机全局配置 (configurationinfo)
    /// </summary>
    public class ConfigurationInfo
    {
        public string LostTicMoney { get; set; }
        /// <summary>
        /// Nullable, so null means the value was never set while 0 is a real setting; the same
        /// holds for the other int? thresholds.
        /// </summary>
        public int? OperatTime { get; set; }
        public string LedNormal { get; set; }
        public string LedMaintain { get; set; }
        public string AdvertisContent { get; set; }
        public string MiniAmount { get; set; }
        public int? CashOut01Warn { get; set; }
        public int? CashOut02Warn { get; set; }
        public int? CashOut05Warn { get; set; }
        public int? CashOut1Warn { get; set; }
        public int? CashOut5Warn { get; set; }
        public int? BillCountWarn { get; set; }
        public int? CashOut01Alarm { get; set; }
        public int? CashOut02Alarm { get; set; }
        public int? CashOut05Alarm { get; set; }
        public int? CashOut1Alarm { get; set; }
        public int? CashOut5Alarm { get; set; }
        public int? BillCountAlarm { get; set; }
        public string EmailHost { get; set; }
        public string SenderEmail { get; set; }
        public string SenderPwd { get; set; }
        public string RecipinetEmail { get; set; }
        public string addmsg1 { get; set; }
        public string addmsg2 { get; set; }
        public string addmsg3 { get; set; }
        public int? CoinInCountWarn { get; set; }
        /// <summary>
        /// Unlike the nullable thresholds, the CoinIn02 and CoinIn05 Warn and Alarm values are
        /// plain ints, so an unset value reads as 0 and cannot be told apart from a real 0.
        /// </summary>
        public int CoinIn02Warn { get; set; }
        public int CoinIn05Warn { get; set; }
        public int? CoinInCountAlarm { get; set; }
        public int CoinIn02Alarm { get; set; }
        public int CoinIn05Alarm { get; set; }
        public string ExchangRate { get; set; }
        public string EnableBillTypes { get; set; }
        public string addmsg4 { get; set; }
        public string addmsg5 { get; set; }
        public string addmsg6 { get; set; }
        public int CashOutValue1 { get; set; }
        public int CashOutValue5 { get; set; }
        public int? CoinInCount02Warn { get; set; }
        public int? CoinInCount05Warn { get; set; }
        public int? CoinInCount02Alarm { get; set; }
        public int? CoinInCount05Alarm { get; set; }
        /// <summary>
        /// Separate from CashOutValue1 because C# names are case-sensitive; this one is int? while
        /// that one is int, so unset, one is null and the other 0.
        /// </summary>
        public int? Cashoutvalue1 { get; set; }
        public int? Cashoutvalue5 { get; set; }
        public string downDevAdr { get; set; }
    }
}

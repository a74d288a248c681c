/*
 * Holds the paystation startup settings as a flat property bag. Every one of its seventeen values
 * is a string, including the times, amounts, a rate and a URL. Callers must parse and check each
 * value before they use it.
 */
using System;

namespace PMS.Model.Communication
{
    /// <summary>
    /// 自助缴费机启动基本设置 (Paystation_BasicConfig_LK)
    /// </summary>
    public class BaseConfig
    {
        public string HeartTime { get; set; }
        public string AuditBoxTime { get; set; }
        public string BillEnableType { get; set; }
        public string CCharge { get; set; }
        public string LEDScreen { get; set; }
        public string LostTicketMon { get; set; }
        public string ICInitCode { get; set; }
        public string Tel { get; set; }
        public string Name { get; set; }
        public string OperateTime { get; set; }
        public string NoOperateTime { get; set; }
        public string PrintTime { get; set; }
        /// <summary>
        /// ExchangRate stays a string here, unlike the decimal exchangeRate on Currency2, so it
        /// needs parsing before any arithmetic.
        /// </summary>
        public string ExchangRate { get; set; }
        public string ModuleEnable { get; set; }
        public string MiniAmount { get; set; }
        public string BaseUrl { get; set; }
        public string InvoiceNo { get; set; }
    }
}

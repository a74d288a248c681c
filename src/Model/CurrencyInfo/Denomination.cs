/*
 * Carries a device's current denomination record as four strings; unlike Denomination2, it holds
 * no amount and no availability flag.
 */
using System;

namespace PMS.Model.CurrencyInfo
{
    /// <summary>
    /// 设备当前面额 (Dev_Now_Info_GetModel_Tao)
    /// </summary>
    public class Denomination
    {
        public string denominationID { get; set; }
        public string type { get; set; }
        public string currencyType { get; set; }
        public string addMsg1 { get; set; }
    }
}

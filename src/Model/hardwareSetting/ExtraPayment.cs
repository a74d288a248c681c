/*
 * Describes one extra payable item by integer id, name and decimal price, plus two free-text
 * extend fields.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 自助缴费机额外支付项目 (ExtraPayment)
    /// </summary>
    public class ExtraPayment
    {
        public int id { get; set; }
        public string name { get; set; }
        public decimal price { get; set; }
        public string extend { get; set; }
        public string extend1 { get; set; }
    }
}

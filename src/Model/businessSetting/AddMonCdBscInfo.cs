/*
 * Describes one stored-value card. It holds the type id, card number, and holder and vehicle
 * details. Validity runs from st_tm to ov_tm, and status, running money totals and flags complete
 * it.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 储值卡信息 (AddMonCdBscInfo)
    /// </summary>
    public class AddMonCdBscInfo
    {
        public string cdId { get; set; }
        public int cdKdId { get; set; }
        public string cdNum { get; set; }
        public string name { get; set; }
        public string uIdCdNum { get; set; }
        public string phone { get; set; }
        public string uAddr { get; set; }
        public string carNum { get; set; }
        public DateTime st_tm { get; set; }
        public DateTime ov_tm { get; set; }
        public string cdStatus { get; set; }
        /// <summary>
        /// allAddMon, allPayMon and leftMon are stored side by side; leftMon is not computed from
        /// the other two here.
        /// </summary>
        public decimal allAddMon { get; set; }
        public decimal allPayMon { get; set; }
        public decimal leftMon { get; set; }
        public int devTag { get; set; }
        public string carColor { get; set; }
        public string carType { get; set; }
        public int isOpen { get; set; }
        public int cdTag { get; set; }
    }
}

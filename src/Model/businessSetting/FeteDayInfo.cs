/*
 * Holds a dated entry with a name and a decimal Discount; theDay is a plain string, so no date
 * format is checked here.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 节假日 (FeteDayInfo)
    /// </summary>
    public class FeteDayInfo
    {
        public string theDay { get; set; }
        public string name { get; set; }
        public decimal Discount { get; set; }
        public string ParkID { get; set; }
    }
}
